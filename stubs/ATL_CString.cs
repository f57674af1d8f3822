// Stand-in for the missing native engine: the ATL.CString natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void CString_Assign(ATL.CString* a0, ATL.CString* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CString_Compare(ATL.CString* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CString_Empty(ATL.CString* a0)
    {
        throw new NotImplementedException();
    }

}
