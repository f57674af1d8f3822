// Stand-in for the missing native engine: the CMSScanEvents natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void cds(CMSScanEvents* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cdt(CMSScanEvents* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cdt(CMSScanEvents* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CMSScanEvents* cje(CMSScanEvents* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CScanEvent* ckn(CMSScanEvents* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cko(CMSScanEvents* a0, CScanEvent* a1, int a2, int a3)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int ckp(CMSScanEvents* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CArrMSScanEvents* ckq(CMSScanEvents* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CMSScanEvents_Destroy(CMSScanEvents* a0)
    {
        throw new NotImplementedException();
    }

}
