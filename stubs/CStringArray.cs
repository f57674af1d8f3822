// Stand-in for the missing native engine: the CStringArray natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void CStringArray_SetAtGrow(CStringArray* a0, int a1, ATL.CString* a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CStringArray_SetAtGrow(CStringArray* a0, int a1, char* a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CStringArray_SetSize(CStringArray* a0, int a1, int a2)
    {
        throw new NotImplementedException();
    }

}
