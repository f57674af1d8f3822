// Stand-in for the missing native engine: the CComponentIO natives that the managed code calls.
// A component is the XML element <ComponentSettings> (form in QuanDocuments.cs) of a processing method
// or of another document; its identification settings are the attributes of its <Identification>.
using System.Xml.Linq;
using ThermoFisher.Foundation.IO;
internal partial class Module1
{
    private static unsafe XElement Identification(CComponentIO* a0)
    {
        return QuanDocuments.Part(QuanDocuments.Element(a0), "Identification");
    }

    internal static unsafe char* CComponentIO_GetName(CComponentIO* a0)
    {
        return QuanDocuments.Chars(a0, "Name");
    }

    internal static unsafe XcaliburComponentType CComponentIO_GetComponentType(CComponentIO* a0)
    {
        return QuanDocuments.Choice<XcaliburComponentType>(a0, "Type");
    }

    internal static unsafe XcaliburCurveType CComponentIO_GetCurveType(CComponentIO* a0)
    {
        return QuanDocuments.Choice<XcaliburCurveType>(a0, "CurveType");
    }

    internal static unsafe XcaliburDetectionMethod CComponentIO_GetDetectionMethod(CComponentIO* a0)
    {
        return QuanDocuments.Choice<XcaliburDetectionMethod>(a0, "DetectionMethod");
    }

    internal static unsafe int CComponentIO_GetLevelCount(CComponentIO* a0)
    {
        return QuanDocuments.Count(a0, "Level");
    }

    internal static unsafe CLevel* CComponentIO_GetLevel(CComponentIO* a0, int a1)
    {
        return (CLevel*)QuanDocuments.Child(a0, "Level", a1);
    }

    internal static unsafe int CComponentIO_GetAdjust(CComponentIO* a0)
    {
        return QuanDocuments.Flag(Identification(a0), "Adjust");
    }

    internal static unsafe char* CComponentIO_GetAdjustedUsing(CComponentIO* a0)
    {
        return QuanDocuments.Chars(Identification(a0), "AdjustedUsing");
    }

    // a missing DetectorType is XNoDevice
    internal static unsafe XcaliburDetectorType CComponentIO_GetDetectorType(CComponentIO* a0)
    {
        XElement e = Identification(a0);
        return e.Attribute("DetectorType") == null ? XcaliburDetectorType.XNoDevice : QuanDocuments.Choice<XcaliburDetectorType>(e, "DetectorType");
    }

    internal static unsafe double CComponentIO_GetExpectedRT(CComponentIO* a0)
    {
        return QuanDocuments.Number(Identification(a0), "ExpectedRT");
    }

    internal static unsafe char* CComponentIO_GetFilter(CComponentIO* a0)
    {
        return QuanDocuments.Chars(Identification(a0), "Filter");
    }

    internal static unsafe char* CComponentIO_GetKeys(CComponentIO* a0)
    {
        return QuanDocuments.Chars(Identification(a0), "Keys");
    }

    // a1 is the trace, 1 or 2
    internal static unsafe int CComponentIO_GetMassRangeCount(CComponentIO* a0, int a1)
    {
        return QuanDocuments.Count(a0, "Identification/MassRange" + a1 + "/Range");
    }

    internal static unsafe CMassRange* CComponentIO_GetMassRange(CComponentIO* a0, int a1, int a2)
    {
        return (CMassRange*)QuanDocuments.Child(a0, "Identification/MassRange" + a1 + "/Range", a2);
    }

    internal static unsafe int CComponentIO_GetRTReference(CComponentIO* a0)
    {
        return QuanDocuments.Flag(Identification(a0), "RTReference");
    }

    internal static unsafe double CComponentIO_GetRTViewWidth(CComponentIO* a0)
    {
        return QuanDocuments.Number(Identification(a0), "RTViewWidth");
    }

    internal static unsafe double CComponentIO_GetRTWindow(CComponentIO* a0)
    {
        return QuanDocuments.Number(Identification(a0), "RTWindow");
    }

    internal static unsafe XcaliburTraceOperator CComponentIO_GetTraceOperator(CComponentIO* a0)
    {
        return QuanDocuments.Choice<XcaliburTraceOperator>(Identification(a0), "TraceOperator");
    }

    // a1 is the trace, 1 or 2
    internal static unsafe XcaliburTraceType CComponentIO_GetTraceType(CComponentIO* a0, int a1)
    {
        return QuanDocuments.Choice<XcaliburTraceType>(Identification(a0), "Trace" + a1 + "Type");
    }
}
