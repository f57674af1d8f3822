// Stand-in for the missing native engine: the CProcMethod natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe double CProcMethod_GetBaseNoiseLimit(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CProcMethod_GetBaseNoiseRejectionFactor(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburCalibrationBy CProcMethod_GetCalibrationBy(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburChromatographyBy CProcMethod_GetChromatographyBy(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CComponentIO* CProcMethod_GetComponent(CProcMethod* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetComponentCount(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburEnhancementType CProcMethod_GetEnhancementType(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CHeader* CProcMethod_GetHeader(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetLibraryCount(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CProcMethod_GetLibraryName(CProcMethod* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetMassInclRefAndExceptionPeaks(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetMassPrecision(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburToleranceUnit CProcMethod_GetMassToleranceUnits(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CProcMethod_GetMassToleranceWindow(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetMinScansInBaseline(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburActionType CProcMethod_GetProgramActionType(CProcMethod* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetProgramCount(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetProgramEnabled(CProcMethod* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CProcMethod_GetProgramName(CProcMethod* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CProcMethod_GetProgramParameters(CProcMethod* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetSampleReportCount(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetSampleReportEnabled(CProcMethod* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CProcMethod_GetSampleReportTemplate(CProcMethod* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetScansInBackground(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CProcMethod_GetSearchWindow(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetSummaryReportCount(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CProcMethod_GetSummaryReportEnabled(CProcMethod* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CProcMethod_GetSummaryReportTemplate(CProcMethod* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburVoidTimeType CProcMethod_GetVoidTimeType(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CProcMethod_GetVoidTimeValue(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void det(CProcMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CProcMethod* CProcMethod_Open(char* a0, int a1)
    {
        throw new NotImplementedException();
    }
}
