// Stand-in for the missing native engine: the CProcMethod natives that the managed code calls.
// A processing method is the XML element <ProcessingMethod> (form in QuanDocuments.cs), the root of a
// method file or a part of a results file; its block is a QuanNode block that owns its header and
// component blocks.
using System;
using ThermoFisher.Foundation.IO;
internal partial class Module1
{
    internal static unsafe CProcMethod* CProcMethod_Open(char* fileName, int readOnly)
    {
        return (CProcMethod*)QuanDocuments.Open(fileName, readOnly, "ProcessingMethod");
    }

    // destructor: releases the blocks the method owns and unties it (delete frees the block)
    internal static unsafe void CProcMethod_Destroy(CProcMethod* method)
    {
        QuanDocuments.Close(method);
    }

    internal static unsafe CHeader* CProcMethod_GetHeader(CProcMethod* method)
    {
        return QuanDocuments.Header(method);
    }

    internal static unsafe double CProcMethod_GetBaseNoiseLimit(CProcMethod* method)
    {
        return QuanDocuments.Number(method, "BaseNoiseLimit");
    }

    internal static unsafe double CProcMethod_GetSearchWindow(CProcMethod* method)
    {
        return QuanDocuments.Number(method, "SearchWindow");
    }

    internal static unsafe double CProcMethod_GetBaseNoiseRejectionFactor(CProcMethod* method)
    {
        return QuanDocuments.Number(method, "BaseNoiseRejectionFactor");
    }

    internal static unsafe int CProcMethod_GetMassInclRefAndExceptionPeaks(CProcMethod* method)
    {
        return QuanDocuments.Flag(method, "MassInclRefAndExceptionPeaks");
    }

    internal static unsafe int CProcMethod_GetMassPrecision(CProcMethod* method)
    {
        return QuanDocuments.Integer(method, "MassPrecision");
    }

    internal static unsafe XcaliburToleranceUnit CProcMethod_GetMassToleranceUnits(CProcMethod* method)
    {
        return QuanDocuments.Choice<XcaliburToleranceUnit>(method, "MassToleranceUnits");
    }

    internal static unsafe double CProcMethod_GetMassToleranceWindow(CProcMethod* method)
    {
        return QuanDocuments.Number(method, "MassToleranceWindow");
    }

    internal static unsafe int CProcMethod_GetMinScansInBaseline(CProcMethod* method)
    {
        return QuanDocuments.Integer(method, "MinScansInBaseline");
    }

    internal static unsafe int CProcMethod_GetScansInBackground(CProcMethod* method)
    {
        return QuanDocuments.Integer(method, "ScansInBackground");
    }

    internal static unsafe double CProcMethod_GetVoidTimeValue(CProcMethod* method)
    {
        return QuanDocuments.Number(method, "VoidTimeValue");
    }

    internal static unsafe XcaliburVoidTimeType CProcMethod_GetVoidTimeType(CProcMethod* method)
    {
        return QuanDocuments.Choice<XcaliburVoidTimeType>(method, "VoidTimeType");
    }

    internal static unsafe int CProcMethod_GetProgramCount(CProcMethod* method)
    {
        return QuanDocuments.Count(method, "Program");
    }

    internal static unsafe int CProcMethod_GetProgramEnabled(CProcMethod* method, int index)
    {
        return QuanDocuments.Flag(QuanDocuments.Child(method, "Program", index), "Enabled");
    }

    internal static unsafe XcaliburActionType CProcMethod_GetProgramActionType(CProcMethod* method, int index)
    {
        return QuanDocuments.Choice<XcaliburActionType>(QuanDocuments.Child(method, "Program", index), "Action");
    }

    internal static unsafe char* CProcMethod_GetProgramName(CProcMethod* method, int index)
    {
        return QuanDocuments.Chars(QuanDocuments.Child(method, "Program", index), "Name");
    }

    internal static unsafe char* CProcMethod_GetProgramParameters(CProcMethod* method, int index)
    {
        return QuanDocuments.Chars(QuanDocuments.Child(method, "Program", index), "Parameters");
    }

    internal static unsafe int CProcMethod_GetSampleReportCount(CProcMethod* method)
    {
        return QuanDocuments.Count(method, "SampleReport");
    }

    internal static unsafe int CProcMethod_GetSampleReportEnabled(CProcMethod* method, int index)
    {
        return QuanDocuments.Flag(QuanDocuments.Child(method, "SampleReport", index), "Enabled");
    }

    internal static unsafe char* CProcMethod_GetSampleReportTemplate(CProcMethod* method, int index)
    {
        return QuanDocuments.Chars(QuanDocuments.Child(method, "SampleReport", index), "Template");
    }

    internal static unsafe int CProcMethod_GetSummaryReportCount(CProcMethod* method)
    {
        return QuanDocuments.Count(method, "SummaryReport");
    }

    internal static unsafe int CProcMethod_GetSummaryReportEnabled(CProcMethod* method, int index)
    {
        return QuanDocuments.Flag(QuanDocuments.Child(method, "SummaryReport", index), "Enabled");
    }

    internal static unsafe char* CProcMethod_GetSummaryReportTemplate(CProcMethod* method, int index)
    {
        return QuanDocuments.Chars(QuanDocuments.Child(method, "SummaryReport", index), "Template");
    }

    internal static unsafe XcaliburCalibrationBy CProcMethod_GetCalibrationBy(CProcMethod* method)
    {
        return QuanDocuments.Choice<XcaliburCalibrationBy>(QuanDocuments.Part(QuanDocuments.Element(method), "Quan"), "CalibrationBy");
    }

    internal static unsafe XcaliburChromatographyBy CProcMethod_GetChromatographyBy(CProcMethod* method)
    {
        return QuanDocuments.Choice<XcaliburChromatographyBy>(QuanDocuments.Part(QuanDocuments.Element(method), "Quan"), "ChromatographyBy");
    }

    internal static unsafe int CProcMethod_GetComponentCount(CProcMethod* method)
    {
        return QuanDocuments.Count(method, "Quan/ComponentSettings");
    }

    internal static unsafe CComponentIO* CProcMethod_GetComponent(CProcMethod* method, int index)
    {
        return (CComponentIO*)QuanDocuments.Child(method, "Quan/ComponentSettings", index);
    }

    internal static unsafe XcaliburEnhancementType CProcMethod_GetEnhancementType(CProcMethod* method)
    {
        return QuanDocuments.Choice<XcaliburEnhancementType>(QuanDocuments.Part(QuanDocuments.Element(method), "Qual"), "EnhancementType");
    }

    internal static unsafe int CProcMethod_GetLibraryCount(CProcMethod* method)
    {
        return QuanDocuments.Count(method, "Qual/Library");
    }

    internal static unsafe char* CProcMethod_GetLibraryName(CProcMethod* method, int index)
    {
        return QuanDocuments.Chars(QuanDocuments.Child(method, "Qual/Library", index), "Name");
    }
}
