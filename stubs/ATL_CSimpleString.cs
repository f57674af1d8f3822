// Stand-in for the ATL CSimpleString, the base of CString (ATL_CString.cs): the same 4-byte block whose
// one int points to the zero-terminated UTF-16 text.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	public partial struct CSimpleString
	{
		internal int pszData;
	}
}

internal partial class Module1
{
    private static unsafe char* emptyStringText;

    /// <summary>GetString(): the text pointer as an int; an empty string gives a "" buffer, never 0.</summary>
    internal static unsafe int CSimpleString_GetString(ATL.CSimpleString* s)
    {
        if (s->pszData != 0)
        {
            return s->pszData;
        }
        if (emptyStringText == null)
        {
            emptyStringText = (char*)Module1.@new(2u);
        }
        return (int)(long)emptyStringText;
    }
}
