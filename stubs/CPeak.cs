// Stand-in for the missing native engine: the CPeak natives that the managed code calls.
// A peak is a <Peak> element of a results file or of another document (form in QuanDocuments.cs); its
// find candidates, qualifier ions, sub-peaks and library hits are QuanNode blocks of its child elements.
using System;
using System.Globalization;
using System.Xml.Linq;
using ThermoFisher.Foundation.IO;
internal partial class Module1
{
    internal static unsafe double CPeak_GetAmountHigh(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "AmountHigh");
    }

    internal static unsafe double CPeak_GetAmountLow(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "AmountLow");
    }

    internal static unsafe double CPeak_GetApexBase(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "ApexBase");
    }

    internal static unsafe double CPeak_GetApexHeight(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "ApexHeight");
    }

    internal static unsafe double CPeak_GetApexRT(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "ApexRT");
    }

    internal static unsafe double CPeak_GetArea(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "Area");
    }

    internal static unsafe double CPeak_GetBasePeak(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "BasePeak");
    }

    internal static unsafe double CPeak_GetCalcAmount(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "CalcAmount");
    }

    internal static unsafe int CPeak_GetCalibrationFlags(CPeak* a0)
    {
        return QuanDocuments.Integer(a0, "CalibrationFlags");
    }

    internal static unsafe int CPeak_GetChargeState(CPeak* a0)
    {
        return QuanDocuments.Integer(a0, "ChargeState");
    }

    internal static unsafe double CPeak_GetConfidenceLevel(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "ConfidenceLevel");
    }

    internal static unsafe int CPeak_GetDataFlags(CPeak* a0)
    {
        return QuanDocuments.Integer(a0, "DataFlags");
    }

    internal static unsafe double CPeak_GetExpectedRT(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "ExpectedRT");
    }

    internal static unsafe double CPeak_GetFit(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "Fit");
    }

    internal static unsafe double CPeak_GetForwardFit(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "ForwardFit");
    }

    internal static unsafe double CPeak_GetGenericRT(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "GenericRT");
    }

    internal static unsafe double CPeak_GetISTDArea(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "ISTDArea");
    }

    internal static unsafe double CPeak_GetISTDHeight(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "ISTDHeight");
    }

    internal static unsafe double CPeak_GetISTDResponse(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "ISTDResponse");
    }

    internal static unsafe int CPeak_GetISTDValid(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "ISTDValid");
    }

    internal static unsafe int CPeak_GetIsAcceptanceOk(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsAcceptanceOk");
    }

    internal static unsafe int CPeak_GetIsCalcAmount(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsCalcAmount");
    }

    internal static unsafe int CPeak_GetIsPeakValid(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsPeakValid");
    }

    internal static unsafe int CPeak_GetIsQCFailed(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsQCFailed");
    }

    internal static unsafe int CPeak_GetIsRTRefOk(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsRTRefOk");
    }

    internal static unsafe int CPeak_GetIsResponseHigh(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsResponseHigh");
    }

    internal static unsafe int CPeak_GetIsResponseLow(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsResponseLow");
    }

    internal static unsafe int CPeak_GetIsResponseOK(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsResponseOK");
    }

    internal static unsafe int CPeak_GetIsSaturated(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsSaturated");
    }

    internal static unsafe int CPeak_GetIsSurrogateRecovery(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsSurrogateRecovery");
    }

    internal static unsafe int CPeak_GetIsValleyDetected(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "IsValleyDetected");
    }

    internal static unsafe double CPeak_GetLeftBase(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "LeftBase");
    }

    internal static unsafe int CPeak_GetLeftEdge(CPeak* a0)
    {
        return QuanDocuments.Integer(a0, "LeftEdge");
    }

    internal static unsafe double CPeak_GetLeftHeight(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "LeftHeight");
    }

    internal static unsafe double CPeak_GetLeftRT(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "LeftRT");
    }

    internal static unsafe double CPeak_GetMatch(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "Match");
    }

    internal static unsafe double CPeak_GetNoise(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "Noise");
    }

    internal static unsafe double CPeak_GetPurity(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "Purity");
    }

    internal static unsafe double CPeak_GetResponse(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "Response");
    }

    internal static unsafe double CPeak_GetReverseFit(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "ReverseFit");
    }

    internal static unsafe double CPeak_GetRightBase(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "RightBase");
    }

    internal static unsafe int CPeak_GetRightEdge(CPeak* a0)
    {
        return QuanDocuments.Integer(a0, "RightEdge");
    }

    internal static unsafe double CPeak_GetRightHeight(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "RightHeight");
    }

    internal static unsafe double CPeak_GetRightRT(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "RightRT");
    }

    internal static unsafe int CPeak_GetScans(CPeak* a0)
    {
        return QuanDocuments.Integer(a0, "Scans");
    }

    internal static unsafe double CPeak_GetSignalToNoise(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "SignalToNoise");
    }

    internal static unsafe int CPeak_GetSurrogateRecovery(CPeak* a0)
    {
        return QuanDocuments.Flag(a0, "SurrogateRecovery");
    }

    internal static unsafe int CPeak_GetSystemSuitabilityFlags(CPeak* a0)
    {
        return QuanDocuments.Integer(a0, "SystemSuitabilityFlags");
    }

    internal static unsafe double CPeak_GetUVRT(CPeak* a0)
    {
        return QuanDocuments.Number(a0, "UVRT");
    }

    internal static unsafe char* CPeak_GetComponentName(CPeak* a0)
    {
        return QuanDocuments.Chars(a0, "ComponentName");
    }

    // the Method attribute names an XcaliburPeakDetectionMethod; the native method of the same name
    internal static unsafe PeakMethod CPeak_GetPeakMethod(CPeak* a0)
    {
        XcaliburPeakDetectionMethod method = QuanDocuments.Choice<XcaliburPeakDetectionMethod>(a0, "Method");
        return (PeakMethod)Enum.Parse(typeof(PeakMethod), "ePeakDetect" + method.ToString().Substring(1));
    }

    internal static unsafe ePeakDirection CPeak_GetPeakDirection(CPeak* a0)
    {
        XcaliburPeakDirection direction = QuanDocuments.Choice<XcaliburPeakDirection>(a0, "Direction");
        return direction == XcaliburPeakDirection.XNegativePeak ? ePeakDirection.eDirNegative : ePeakDirection.eDirPositive;
    }

    // the blank-separated 1/0 entries of the PeakFound element
    private static unsafe string[] PeakFound(CPeak* a0)
    {
        XElement e = QuanDocuments.Element(a0).Element("PeakFound");
        return e == null ? new string[0] : e.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    internal static unsafe int CPeak_GetPeakFoundCount(CPeak* a0)
    {
        return PeakFound(a0).Length;
    }

    internal static unsafe int CPeak_GetPeakFound(CPeak* a0, int a1)
    {
        return int.Parse(PeakFound(a0)[a1], NumberStyles.Integer, CultureInfo.InvariantCulture) != 0 ? 1 : 0;
    }

    internal static unsafe int CPeak_GetFindCandidateCount(CPeak* a0)
    {
        return QuanDocuments.Count(a0, "FindCandidate");
    }

    internal static unsafe CFindCandidate* CPeak_GetFindCandidate(CPeak* a0, int a1)
    {
        return (CFindCandidate*)QuanDocuments.Child(a0, "FindCandidate", a1);
    }

    internal static unsafe int CPeak_GetQualifierIonCount(CPeak* a0)
    {
        return QuanDocuments.Count(a0, "QualifierIon");
    }

    internal static unsafe CQualifierIon* CPeak_GetQualifierIon(CPeak* a0, int a1)
    {
        return (CQualifierIon*)QuanDocuments.Child(a0, "QualifierIon", a1);
    }

    internal static unsafe int CPeak_GetPeakInfoCount(CPeak* a0)
    {
        return QuanDocuments.Count(a0, "SubPeak");
    }

    internal static unsafe _peak_info* CPeak_GetPeakInfo(CPeak* a0, int a1)
    {
        return (_peak_info*)QuanDocuments.Child(a0, "SubPeak", a1);
    }

    internal static unsafe int CPeak_GetLibraryHitCount(CPeak* a0)
    {
        return QuanDocuments.Count(a0, "Hit");
    }

    internal static unsafe CHitData* CPeak_GetLibraryHit(CPeak* a0, int a1)
    {
        return (CHitData*)QuanDocuments.Child(a0, "Hit", a1);
    }
}
