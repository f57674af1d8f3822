// Stand-in for the MFC CStringArray, laid out as in a 32-bit process because Module1.cs reads it by
// offset: +0 vtable (unused, 0), +4 pointer to the element buffer, +8 count, +12 capacity, +16 grow-by.
// Elements are 4-byte ATL.CString (ATL_CString.cs). The buffer comes from the native heap.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
public partial struct CStringArray
{
    internal int vtable;
    internal int pData;
    internal int nSize;
    internal int nMaxSize;
    internal int nGrowBy;
}

internal partial class Module1
{
    /// <summary>
    /// SetSize(nNewSize, nGrowBy): frees the strings past the new size, adds empty strings up to it,
    /// and grows the buffer when needed; nGrowBy -1 keeps the current grow-by.
    /// </summary>
    internal static unsafe void CStringArray_SetSize(CStringArray* a0, int a1, int a2)
    {
        if (a1 < 0)
        {
            Module1.AfxThrowInvalidArgException();
        }
        if (a2 >= 0)
        {
            a0->nGrowBy = a2;
        }
        ATL.CString* data = (ATL.CString*)a0->pData;
        for (int i = a1; i < a0->nSize; i++)
        {
            Module1.CString_Empty(data + i);
        }
        if (a1 > a0->nMaxSize)
        {
            int grow = a0->nGrowBy > 0 ? a0->nGrowBy : Math.Max(4, a0->nSize / 8);
            int capacity = Math.Max(a1, a0->nMaxSize + grow);
            ATL.CString* grown = (ATL.CString*)Module1.@new((uint)capacity * 4u);
            for (int i = 0; i < a0->nSize; i++)
            {
                grown[i] = data[i];
            }
            Module1.delete((uint)a0->pData);
            a0->pData = (int)(long)grown;
            a0->nMaxSize = capacity;
            data = grown;
        }
        for (int i = a0->nSize; i < a1; i++)
        {
            data[i].pszData = 0;
        }
        a0->nSize = a1;
        if (a1 == 0 && a2 == -1)
        {
            Module1.delete((uint)a0->pData);
            a0->pData = 0;
            a0->nMaxSize = 0;
        }
    }

    /// <summary>SetAtGrow(nIndex, psz): sets element a1 to a copy of the text, growing the array.</summary>
    internal static unsafe void CStringArray_SetAtGrow(CStringArray* a0, int a1, char* a2)
    {
        Module1.CStringArray_SetAtGrowText(a0, a1, NativeObjects.Text(a2));
    }

    /// <summary>SetAtGrow(nIndex, const CString&amp;).</summary>
    internal static unsafe void CStringArray_SetAtGrow(CStringArray* a0, int a1, ATL.CString* a2)
    {
        Module1.CStringArray_SetAtGrowText(a0, a1, Module1.CString_Text(a2));
    }

    private static unsafe void CStringArray_SetAtGrowText(CStringArray* a0, int a1, string text)
    {
        if (a1 < 0)
        {
            Module1.AfxThrowInvalidArgException();
        }
        if (a1 >= a0->nSize)
        {
            Module1.CStringArray_SetSize(a0, a1 + 1, -1);
        }
        Module1.CString_SetText((ATL.CString*)a0->pData + a1, text);
    }
}
