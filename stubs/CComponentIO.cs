// Stand-in for the missing native engine: the CComponentIO natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe int CComponentIO_GetAdjust(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CComponentIO_GetAdjustedUsing(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburComponentType CComponentIO_GetComponentType(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburCurveType CComponentIO_GetCurveType(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburDetectionMethod CComponentIO_GetDetectionMethod(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburDetectorType CComponentIO_GetDetectorType(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CComponentIO_GetExpectedRT(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CComponentIO_GetFilter(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CComponentIO_GetKeys(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CLevel* CComponentIO_GetLevel(CComponentIO* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CComponentIO_GetLevelCount(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CMassRange* CComponentIO_GetMassRange(CComponentIO* a0, int a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CComponentIO_GetMassRangeCount(CComponentIO* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CComponentIO_GetName(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CComponentIO_GetRTReference(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CComponentIO_GetRTViewWidth(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CComponentIO_GetRTWindow(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburTraceOperator CComponentIO_GetTraceOperator(CComponentIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburTraceType CComponentIO_GetTraceType(CComponentIO* a0, int a1)
    {
        throw new NotImplementedException();
    }

}
