// Stand-in for the ATL CString (the MFC string that CStringArray holds, 4 bytes as in a 32-bit process).
// Its one int is a pointer (below 2 GiB) to the string's own zero-terminated UTF-16 buffer from the
// native heap; 0 is the empty string. Assigning or emptying frees the old buffer.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public partial struct CString
	{
		internal int pszData;
	}
}

internal partial class Module1
{
    /// <summary>The text of a CString.</summary>
    internal static unsafe string CString_Text(ATL.CString* s)
    {
        return s->pszData == 0 ? string.Empty : new string((char*)s->pszData);
    }

    /// <summary>Sets a CString to a copy of the text (its old buffer is freed).</summary>
    internal static unsafe void CString_SetText(ATL.CString* s, string text)
    {
        int old = s->pszData;
        s->pszData = (int)(long)NativeObjects.Copy(text);
        Module1.delete((uint)old);
    }

    /// <summary>operator=(const CString&amp;).</summary>
    internal static unsafe void CString_Assign(ATL.CString* s, ATL.CString* source)
    {
        Module1.CString_SetText(s, Module1.CString_Text(source));
    }

    /// <summary>Compare(psz): ordinal comparison with the UTF-16 text at other (&lt;0, 0, &gt;0).</summary>
    internal static unsafe int CString_Compare(ATL.CString* s, int other)
    {
        return Math.Sign(string.CompareOrdinal(Module1.CString_Text(s), NativeObjects.Text((char*)other)));
    }

    /// <summary>Empty(): frees the text.</summary>
    internal static unsafe void CString_Empty(ATL.CString* s)
    {
        int old = s->pszData;
        s->pszData = 0;
        Module1.delete((uint)old);
    }
}
