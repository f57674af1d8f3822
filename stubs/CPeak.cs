// Stand-in for the missing native engine: the CPeak natives that the managed code calls.
// A peak is a <Peak> element of a results file or of another document (form in QuanDocuments.cs); its
// find candidates, qualifier ions, sub-peaks and library hits are QuanNode blocks of its child elements.
using System;
using System.Globalization;
using System.Xml.Linq;
using ThermoFisher.Foundation.IO;
internal partial class Module1
{
    internal static unsafe double CPeak_GetAmountHigh(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "AmountHigh");
    }

    internal static unsafe double CPeak_GetAmountLow(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "AmountLow");
    }

    internal static unsafe double CPeak_GetApexBase(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "ApexBase");
    }

    internal static unsafe double CPeak_GetApexHeight(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "ApexHeight");
    }

    internal static unsafe double CPeak_GetApexRT(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "ApexRT");
    }

    internal static unsafe double CPeak_GetArea(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "Area");
    }

    internal static unsafe double CPeak_GetBasePeak(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "BasePeak");
    }

    internal static unsafe double CPeak_GetCalcAmount(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "CalcAmount");
    }

    internal static unsafe int CPeak_GetCalibrationFlags(CPeak* peak)
    {
        return QuanDocuments.Integer(peak, "CalibrationFlags");
    }

    internal static unsafe int CPeak_GetChargeState(CPeak* peak)
    {
        return QuanDocuments.Integer(peak, "ChargeState");
    }

    internal static unsafe double CPeak_GetConfidenceLevel(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "ConfidenceLevel");
    }

    internal static unsafe int CPeak_GetDataFlags(CPeak* peak)
    {
        return QuanDocuments.Integer(peak, "DataFlags");
    }

    internal static unsafe double CPeak_GetExpectedRT(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "ExpectedRT");
    }

    internal static unsafe double CPeak_GetFit(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "Fit");
    }

    internal static unsafe double CPeak_GetForwardFit(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "ForwardFit");
    }

    internal static unsafe double CPeak_GetGenericRT(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "GenericRT");
    }

    internal static unsafe double CPeak_GetISTDArea(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "ISTDArea");
    }

    internal static unsafe double CPeak_GetISTDHeight(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "ISTDHeight");
    }

    internal static unsafe double CPeak_GetISTDResponse(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "ISTDResponse");
    }

    internal static unsafe int CPeak_GetISTDValid(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "ISTDValid");
    }

    internal static unsafe int CPeak_GetIsAcceptanceOk(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsAcceptanceOk");
    }

    internal static unsafe int CPeak_GetIsCalcAmount(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsCalcAmount");
    }

    internal static unsafe int CPeak_GetIsPeakValid(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsPeakValid");
    }

    internal static unsafe int CPeak_GetIsQCFailed(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsQCFailed");
    }

    internal static unsafe int CPeak_GetIsRTRefOk(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsRTRefOk");
    }

    internal static unsafe int CPeak_GetIsResponseHigh(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsResponseHigh");
    }

    internal static unsafe int CPeak_GetIsResponseLow(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsResponseLow");
    }

    internal static unsafe int CPeak_GetIsResponseOK(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsResponseOK");
    }

    internal static unsafe int CPeak_GetIsSaturated(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsSaturated");
    }

    internal static unsafe int CPeak_GetIsSurrogateRecovery(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsSurrogateRecovery");
    }

    internal static unsafe int CPeak_GetIsValleyDetected(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "IsValleyDetected");
    }

    internal static unsafe double CPeak_GetLeftBase(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "LeftBase");
    }

    internal static unsafe int CPeak_GetLeftEdge(CPeak* peak)
    {
        return QuanDocuments.Integer(peak, "LeftEdge");
    }

    internal static unsafe double CPeak_GetLeftHeight(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "LeftHeight");
    }

    internal static unsafe double CPeak_GetLeftRT(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "LeftRT");
    }

    internal static unsafe double CPeak_GetMatch(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "Match");
    }

    internal static unsafe double CPeak_GetNoise(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "Noise");
    }

    internal static unsafe double CPeak_GetPurity(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "Purity");
    }

    internal static unsafe double CPeak_GetResponse(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "Response");
    }

    internal static unsafe double CPeak_GetReverseFit(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "ReverseFit");
    }

    internal static unsafe double CPeak_GetRightBase(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "RightBase");
    }

    internal static unsafe int CPeak_GetRightEdge(CPeak* peak)
    {
        return QuanDocuments.Integer(peak, "RightEdge");
    }

    internal static unsafe double CPeak_GetRightHeight(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "RightHeight");
    }

    internal static unsafe double CPeak_GetRightRT(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "RightRT");
    }

    internal static unsafe int CPeak_GetScans(CPeak* peak)
    {
        return QuanDocuments.Integer(peak, "Scans");
    }

    internal static unsafe double CPeak_GetSignalToNoise(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "SignalToNoise");
    }

    internal static unsafe int CPeak_GetSurrogateRecovery(CPeak* peak)
    {
        return QuanDocuments.Flag(peak, "SurrogateRecovery");
    }

    internal static unsafe int CPeak_GetSystemSuitabilityFlags(CPeak* peak)
    {
        return QuanDocuments.Integer(peak, "SystemSuitabilityFlags");
    }

    internal static unsafe double CPeak_GetUVRT(CPeak* peak)
    {
        return QuanDocuments.Number(peak, "UVRT");
    }

    internal static unsafe char* CPeak_GetComponentName(CPeak* peak)
    {
        return QuanDocuments.Chars(peak, "ComponentName");
    }

    // the Method attribute names an XcaliburPeakDetectionMethod; the native method of the same name
    internal static unsafe PeakMethod CPeak_GetPeakMethod(CPeak* peak)
    {
        XcaliburPeakDetectionMethod method = QuanDocuments.Choice<XcaliburPeakDetectionMethod>(peak, "Method");
        return (PeakMethod)Enum.Parse(typeof(PeakMethod), "ePeakDetect" + method.ToString().Substring(1));
    }

    internal static unsafe ePeakDirection CPeak_GetPeakDirection(CPeak* peak)
    {
        XcaliburPeakDirection direction = QuanDocuments.Choice<XcaliburPeakDirection>(peak, "Direction");
        return direction == XcaliburPeakDirection.XNegativePeak ? ePeakDirection.eDirNegative : ePeakDirection.eDirPositive;
    }

    // the blank-separated 1/0 entries of the PeakFound element
    private static unsafe string[] PeakFound(CPeak* peak)
    {
        XElement e = QuanDocuments.Element(peak).Element("PeakFound");
        return e == null ? new string[0] : e.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    internal static unsafe int CPeak_GetPeakFoundCount(CPeak* peak)
    {
        return PeakFound(peak).Length;
    }

    internal static unsafe int CPeak_GetPeakFound(CPeak* peak, int index)
    {
        return int.Parse(PeakFound(peak)[index], NumberStyles.Integer, CultureInfo.InvariantCulture) != 0 ? 1 : 0;
    }

    internal static unsafe int CPeak_GetFindCandidateCount(CPeak* peak)
    {
        return QuanDocuments.Count(peak, "FindCandidate");
    }

    internal static unsafe CFindCandidate* CPeak_GetFindCandidate(CPeak* peak, int index)
    {
        return (CFindCandidate*)QuanDocuments.Child(peak, "FindCandidate", index);
    }

    internal static unsafe int CPeak_GetQualifierIonCount(CPeak* peak)
    {
        return QuanDocuments.Count(peak, "QualifierIon");
    }

    internal static unsafe CQualifierIon* CPeak_GetQualifierIon(CPeak* peak, int index)
    {
        return (CQualifierIon*)QuanDocuments.Child(peak, "QualifierIon", index);
    }

    internal static unsafe int CPeak_GetPeakInfoCount(CPeak* peak)
    {
        return QuanDocuments.Count(peak, "SubPeak");
    }

    internal static unsafe _peak_info* CPeak_GetPeakInfo(CPeak* peak, int index)
    {
        return (_peak_info*)QuanDocuments.Child(peak, "SubPeak", index);
    }

    internal static unsafe int CPeak_GetLibraryHitCount(CPeak* peak)
    {
        return QuanDocuments.Count(peak, "Hit");
    }

    internal static unsafe CHitData* CPeak_GetLibraryHit(CPeak* peak, int index)
    {
        return (CHitData*)QuanDocuments.Child(peak, "Hit", index);
    }
}
