// Stand-in for the missing native engine: the CProcMethod natives that the managed code calls.
// A processing method is the XML element <ProcessingMethod> (form in QuanDocuments.cs), the root of a
// method file or a part of a results file; its block is a QuanNode block that owns its header and
// component blocks.
using System;
using ThermoFisher.Foundation.IO;
internal partial class Module1
{
    internal static unsafe CProcMethod* CProcMethod_Open(char* a0, int a1)
    {
        return (CProcMethod*)QuanDocuments.Open(a0, a1, "ProcessingMethod");
    }

    // destructor: releases the blocks the method owns and unties it (delete frees the block)
    internal static unsafe void CProcMethod_Destroy(CProcMethod* a0)
    {
        QuanDocuments.Close(a0);
    }

    internal static unsafe CHeader* CProcMethod_GetHeader(CProcMethod* a0)
    {
        return QuanDocuments.Header(a0);
    }

    internal static unsafe double CProcMethod_GetBaseNoiseLimit(CProcMethod* a0)
    {
        return QuanDocuments.Number(a0, "BaseNoiseLimit");
    }

    internal static unsafe double CProcMethod_GetSearchWindow(CProcMethod* a0)
    {
        return QuanDocuments.Number(a0, "SearchWindow");
    }

    internal static unsafe double CProcMethod_GetBaseNoiseRejectionFactor(CProcMethod* a0)
    {
        return QuanDocuments.Number(a0, "BaseNoiseRejectionFactor");
    }

    internal static unsafe int CProcMethod_GetMassInclRefAndExceptionPeaks(CProcMethod* a0)
    {
        return QuanDocuments.Flag(a0, "MassInclRefAndExceptionPeaks");
    }

    internal static unsafe int CProcMethod_GetMassPrecision(CProcMethod* a0)
    {
        return QuanDocuments.Integer(a0, "MassPrecision");
    }

    internal static unsafe XcaliburToleranceUnit CProcMethod_GetMassToleranceUnits(CProcMethod* a0)
    {
        return QuanDocuments.Choice<XcaliburToleranceUnit>(a0, "MassToleranceUnits");
    }

    internal static unsafe double CProcMethod_GetMassToleranceWindow(CProcMethod* a0)
    {
        return QuanDocuments.Number(a0, "MassToleranceWindow");
    }

    internal static unsafe int CProcMethod_GetMinScansInBaseline(CProcMethod* a0)
    {
        return QuanDocuments.Integer(a0, "MinScansInBaseline");
    }

    internal static unsafe int CProcMethod_GetScansInBackground(CProcMethod* a0)
    {
        return QuanDocuments.Integer(a0, "ScansInBackground");
    }

    internal static unsafe double CProcMethod_GetVoidTimeValue(CProcMethod* a0)
    {
        return QuanDocuments.Number(a0, "VoidTimeValue");
    }

    internal static unsafe XcaliburVoidTimeType CProcMethod_GetVoidTimeType(CProcMethod* a0)
    {
        return QuanDocuments.Choice<XcaliburVoidTimeType>(a0, "VoidTimeType");
    }

    internal static unsafe int CProcMethod_GetProgramCount(CProcMethod* a0)
    {
        return QuanDocuments.Count(a0, "Program");
    }

    internal static unsafe int CProcMethod_GetProgramEnabled(CProcMethod* a0, int a1)
    {
        return QuanDocuments.Flag(QuanDocuments.Child(a0, "Program", a1), "Enabled");
    }

    internal static unsafe XcaliburActionType CProcMethod_GetProgramActionType(CProcMethod* a0, int a1)
    {
        return QuanDocuments.Choice<XcaliburActionType>(QuanDocuments.Child(a0, "Program", a1), "Action");
    }

    internal static unsafe char* CProcMethod_GetProgramName(CProcMethod* a0, int a1)
    {
        return QuanDocuments.Chars(QuanDocuments.Child(a0, "Program", a1), "Name");
    }

    internal static unsafe char* CProcMethod_GetProgramParameters(CProcMethod* a0, int a1)
    {
        return QuanDocuments.Chars(QuanDocuments.Child(a0, "Program", a1), "Parameters");
    }

    internal static unsafe int CProcMethod_GetSampleReportCount(CProcMethod* a0)
    {
        return QuanDocuments.Count(a0, "SampleReport");
    }

    internal static unsafe int CProcMethod_GetSampleReportEnabled(CProcMethod* a0, int a1)
    {
        return QuanDocuments.Flag(QuanDocuments.Child(a0, "SampleReport", a1), "Enabled");
    }

    internal static unsafe char* CProcMethod_GetSampleReportTemplate(CProcMethod* a0, int a1)
    {
        return QuanDocuments.Chars(QuanDocuments.Child(a0, "SampleReport", a1), "Template");
    }

    internal static unsafe int CProcMethod_GetSummaryReportCount(CProcMethod* a0)
    {
        return QuanDocuments.Count(a0, "SummaryReport");
    }

    internal static unsafe int CProcMethod_GetSummaryReportEnabled(CProcMethod* a0, int a1)
    {
        return QuanDocuments.Flag(QuanDocuments.Child(a0, "SummaryReport", a1), "Enabled");
    }

    internal static unsafe char* CProcMethod_GetSummaryReportTemplate(CProcMethod* a0, int a1)
    {
        return QuanDocuments.Chars(QuanDocuments.Child(a0, "SummaryReport", a1), "Template");
    }

    internal static unsafe XcaliburCalibrationBy CProcMethod_GetCalibrationBy(CProcMethod* a0)
    {
        return QuanDocuments.Choice<XcaliburCalibrationBy>(QuanDocuments.Part(QuanDocuments.Element(a0), "Quan"), "CalibrationBy");
    }

    internal static unsafe XcaliburChromatographyBy CProcMethod_GetChromatographyBy(CProcMethod* a0)
    {
        return QuanDocuments.Choice<XcaliburChromatographyBy>(QuanDocuments.Part(QuanDocuments.Element(a0), "Quan"), "ChromatographyBy");
    }

    internal static unsafe int CProcMethod_GetComponentCount(CProcMethod* a0)
    {
        return QuanDocuments.Count(a0, "Quan/ComponentSettings");
    }

    internal static unsafe CComponentIO* CProcMethod_GetComponent(CProcMethod* a0, int a1)
    {
        return (CComponentIO*)QuanDocuments.Child(a0, "Quan/ComponentSettings", a1);
    }

    internal static unsafe XcaliburEnhancementType CProcMethod_GetEnhancementType(CProcMethod* a0)
    {
        return QuanDocuments.Choice<XcaliburEnhancementType>(QuanDocuments.Part(QuanDocuments.Element(a0), "Qual"), "EnhancementType");
    }

    internal static unsafe int CProcMethod_GetLibraryCount(CProcMethod* a0)
    {
        return QuanDocuments.Count(a0, "Qual/Library");
    }

    internal static unsafe char* CProcMethod_GetLibraryName(CProcMethod* a0, int a1)
    {
        return QuanDocuments.Chars(QuanDocuments.Child(a0, "Qual/Library", a1), "Name");
    }
}
