// Stand-in for the missing native engine: the CInstID natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void cam(CInstID* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ATL.ew* can(CInstID* a0, short a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cao(CInstID* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cao(CInstID* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.AbsorbanceUnit cap(CInstID* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cay(CInstID* a0, short a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cay(CInstID* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void caz(CInstID* a0, enumAbsorbanceUnits a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CInstID_Destroy(CInstID* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CInstID* ckm(CInstID* a0, CInstID* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CInstID* ckm(CInstID* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ATL.ew* getInstIDInstrumentChannelLabel(CInstID* a0, short a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int getInstIDInstrumentChannelLabelLength(CInstID* a0)
    {
        throw new NotImplementedException();
    }

}
