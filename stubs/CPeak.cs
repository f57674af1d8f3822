// Stand-in for the missing native engine: the CPeak natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe double CPeak_GetAmountHigh(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetAmountLow(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetApexBase(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetApexHeight(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetApexRT(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetArea(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetBasePeak(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetCalcAmount(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetCalibrationFlags(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetChargeState(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CPeak_GetComponentName(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetConfidenceLevel(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetDataFlags(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetExpectedRT(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CFindCandidate* CPeak_GetFindCandidate(CPeak* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetFindCandidateCount(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetFit(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetForwardFit(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetGenericRT(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsAcceptanceOk(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsCalcAmount(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsPeakValid(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsQCFailed(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsResponseHigh(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsResponseLow(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsResponseOK(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsRTRefOk(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsSaturated(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsSurrogateRecovery(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetISTDArea(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetISTDHeight(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetISTDResponse(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetISTDValid(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetIsValleyDetected(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetLeftBase(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetLeftEdge(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetLeftHeight(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetLeftRT(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetMatch(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetNoise(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ePeakDirection CPeak_GetPeakDirection(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetPeakFound(CPeak* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetPeakFoundCount(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe _peak_info* CPeak_GetPeakInfo(CPeak* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetPeakInfoCount(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe PeakMethod CPeak_GetPeakMethod(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetPurity(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CQualifierIon* CPeak_GetQualifierIon(CPeak* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetQualifierIonCount(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetResponse(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetReverseFit(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetRightBase(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetRightEdge(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetRightHeight(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetRightRT(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetScans(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetSignalToNoise(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetSurrogateRecovery(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CPeak_GetSystemSuitabilityFlags(CPeak* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CPeak_GetUVRT(CPeak* a0)
    {
        throw new NotImplementedException();
    }

}
