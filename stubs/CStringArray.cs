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
    internal static unsafe void CStringArray_SetSize(CStringArray* array, int newSize, int growBy)
    {
        if (newSize < 0)
        {
            Module1.AfxThrowInvalidArgException();
        }
        if (growBy >= 0)
        {
            array->nGrowBy = growBy;
        }
        ATL.CString* data = (ATL.CString*)array->pData;
        for (int i = newSize; i < array->nSize; i++)
        {
            Module1.CString_Empty(data + i);
        }
        if (newSize > array->nMaxSize)
        {
            int grow = array->nGrowBy > 0 ? array->nGrowBy : Math.Max(4, array->nSize / 8);
            int capacity = Math.Max(newSize, array->nMaxSize + grow);
            ATL.CString* grown = (ATL.CString*)Module1.@new((uint)capacity * 4u);
            for (int i = 0; i < array->nSize; i++)
            {
                grown[i] = data[i];
            }
            Module1.delete((uint)array->pData);
            array->pData = (int)(long)grown;
            array->nMaxSize = capacity;
            data = grown;
        }
        for (int i = array->nSize; i < newSize; i++)
        {
            data[i].pszData = 0;
        }
        array->nSize = newSize;
        if (newSize == 0 && growBy == -1)
        {
            Module1.delete((uint)array->pData);
            array->pData = 0;
            array->nMaxSize = 0;
        }
    }

    /// <summary>SetAtGrow(nIndex, psz): sets element index to a copy of the text, growing the array.</summary>
    internal static unsafe void CStringArray_SetAtGrow(CStringArray* array, int index, char* text)
    {
        Module1.CStringArray_SetAtGrowText(array, index, NativeObjects.Text(text));
    }

    /// <summary>SetAtGrow(nIndex, const CString&amp;).</summary>
    internal static unsafe void CStringArray_SetAtGrow(CStringArray* array, int index, ATL.CString* element)
    {
        Module1.CStringArray_SetAtGrowText(array, index, Module1.CString_Text(element));
    }

    private static unsafe void CStringArray_SetAtGrowText(CStringArray* array, int index, string text)
    {
        if (index < 0)
        {
            Module1.AfxThrowInvalidArgException();
        }
        if (index >= array->nSize)
        {
            Module1.CStringArray_SetSize(array, index + 1, -1);
        }
        Module1.CString_SetText((ATL.CString*)array->pData + index, text);
    }
}
