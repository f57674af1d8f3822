// Stand-in for the missing native engine: the CVirtualMS natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe CRunHeader* cbk(CVirtualMS* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CMSScanEvents* cdu(CVirtualMS* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cdv(CVirtualMS* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe byte* cdw(CVirtualMS* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cdy(CVirtualMS* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe byte* cdz(CVirtualMS* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cir(CVirtualMS* a0, CRawScan* a1, CScanEvent* a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cjk(CVirtualMS* a0, CInstID* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cjr(CVirtualMS* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cjs(CVirtualMS* a0, byte* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cjt(CVirtualMS* a0, byte* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cju(CVirtualMS* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cjv(CVirtualMS* a0, CMSScanEvents* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void* getTrailerData(CVirtualMS* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CGenericDataHeader* getTrailerDataHeaderInformation(CVirtualMS* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void* getTuneData(CVirtualMS* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CGenericDataHeader* getTuneDataHeaderInformation(CVirtualMS* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int isReferenceExceptionIncluded(CVirtualMS* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int isTrailerExtraValuesPresent(CVirtualMS* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int isTuneDataExtraValuesPresent(CVirtualMS* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void setReferenceExceptionIncluded(CVirtualMS* a0, int a1)
    {
        throw new NotImplementedException();
    }

}
