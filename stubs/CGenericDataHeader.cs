// Stand-in for the missing native engine: the CGenericDataHeader natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void cbe(CGenericDataHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cbf(CGenericDataHeader* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cbf(CGenericDataHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CGenericDataHeader_Destroy(CGenericDataHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CGenericDataHeader* cjo(CGenericDataHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int ckg(CGenericDataHeader* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ckh(CGenericDataHeader* a0, CGenericDataHeader* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int clq(CGenericDataHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CGenericDataItem* clr(CGenericDataHeader* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int getNumberFields(CGenericDataHeader* a0)
    {
        throw new NotImplementedException();
    }

}
