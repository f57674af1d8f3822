// Stand-in for the missing native engine: the CComponentIO natives that the managed code calls.
// A component is the XML element <ComponentSettings> (form in QuanDocuments.cs) of a processing method
// or of another document; its identification settings are the attributes of its <Identification>.
using System.Xml.Linq;
using ThermoFisher.Foundation.IO;
internal partial class Module1
{
    private static unsafe XElement Identification(CComponentIO* component)
    {
        return QuanDocuments.Part(QuanDocuments.Element(component), "Identification");
    }

    internal static unsafe char* CComponentIO_GetName(CComponentIO* component)
    {
        return QuanDocuments.Chars(component, "Name");
    }

    internal static unsafe XcaliburComponentType CComponentIO_GetComponentType(CComponentIO* component)
    {
        return QuanDocuments.Choice<XcaliburComponentType>(component, "Type");
    }

    internal static unsafe XcaliburCurveType CComponentIO_GetCurveType(CComponentIO* component)
    {
        return QuanDocuments.Choice<XcaliburCurveType>(component, "CurveType");
    }

    internal static unsafe XcaliburDetectionMethod CComponentIO_GetDetectionMethod(CComponentIO* component)
    {
        return QuanDocuments.Choice<XcaliburDetectionMethod>(component, "DetectionMethod");
    }

    internal static unsafe int CComponentIO_GetLevelCount(CComponentIO* component)
    {
        return QuanDocuments.Count(component, "Level");
    }

    internal static unsafe CLevel* CComponentIO_GetLevel(CComponentIO* component, int index)
    {
        return (CLevel*)QuanDocuments.Child(component, "Level", index);
    }

    internal static unsafe int CComponentIO_GetAdjust(CComponentIO* component)
    {
        return QuanDocuments.Flag(Identification(component), "Adjust");
    }

    internal static unsafe char* CComponentIO_GetAdjustedUsing(CComponentIO* component)
    {
        return QuanDocuments.Chars(Identification(component), "AdjustedUsing");
    }

    // a missing DetectorType is XNoDevice
    internal static unsafe XcaliburDetectorType CComponentIO_GetDetectorType(CComponentIO* component)
    {
        XElement e = Identification(component);
        return e.Attribute("DetectorType") == null ? XcaliburDetectorType.XNoDevice : QuanDocuments.Choice<XcaliburDetectorType>(e, "DetectorType");
    }

    internal static unsafe double CComponentIO_GetExpectedRT(CComponentIO* component)
    {
        return QuanDocuments.Number(Identification(component), "ExpectedRT");
    }

    internal static unsafe char* CComponentIO_GetFilter(CComponentIO* component)
    {
        return QuanDocuments.Chars(Identification(component), "Filter");
    }

    internal static unsafe char* CComponentIO_GetKeys(CComponentIO* component)
    {
        return QuanDocuments.Chars(Identification(component), "Keys");
    }

    // trace is 1 or 2
    internal static unsafe int CComponentIO_GetMassRangeCount(CComponentIO* component, int trace)
    {
        return QuanDocuments.Count(component, "Identification/MassRange" + trace + "/Range");
    }

    internal static unsafe CMassRange* CComponentIO_GetMassRange(CComponentIO* component, int trace, int index)
    {
        return (CMassRange*)QuanDocuments.Child(component, "Identification/MassRange" + trace + "/Range", index);
    }

    internal static unsafe int CComponentIO_GetRTReference(CComponentIO* component)
    {
        return QuanDocuments.Flag(Identification(component), "RTReference");
    }

    internal static unsafe double CComponentIO_GetRTViewWidth(CComponentIO* component)
    {
        return QuanDocuments.Number(Identification(component), "RTViewWidth");
    }

    internal static unsafe double CComponentIO_GetRTWindow(CComponentIO* component)
    {
        return QuanDocuments.Number(Identification(component), "RTWindow");
    }

    internal static unsafe XcaliburTraceOperator CComponentIO_GetTraceOperator(CComponentIO* component)
    {
        return QuanDocuments.Choice<XcaliburTraceOperator>(Identification(component), "TraceOperator");
    }

    // trace is 1 or 2
    internal static unsafe XcaliburTraceType CComponentIO_GetTraceType(CComponentIO* component, int trace)
    {
        return QuanDocuments.Choice<XcaliburTraceType>(Identification(component), "Trace" + trace + "Type");
    }
}
