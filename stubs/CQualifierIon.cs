// Stand-in for the missing native engine: the CQualifierIon natives that the managed code calls.
// An ion-ratio qualifier ion is a <QualifierIon AbsoluteWindow TargetRatioPercent PassedCoelution
// PassedRatio PeakFound/> element of a <Peak> (QuanDocuments.cs).
internal partial class Module1
{
    // peak found
    internal static unsafe bool CQualifierIon_GetPeakFound(CQualifierIon* ion)
    {
        return QuanDocuments.Flag(ion, "PeakFound") != 0;
    }

    // passed the ion ratio test
    internal static unsafe bool CQualifierIon_GetPassedRatio(CQualifierIon* ion)
    {
        return QuanDocuments.Flag(ion, "PassedRatio") != 0;
    }

    // passed the ion coelution test
    internal static unsafe bool CQualifierIon_GetPassedCoelution(CQualifierIon* ion)
    {
        return QuanDocuments.Flag(ion, "PassedCoelution") != 0;
    }

    // target ratio in percent
    internal static unsafe double CQualifierIon_GetTargetRatioPercent(CQualifierIon* ion)
    {
        return QuanDocuments.Number(ion, "TargetRatioPercent");
    }

    // absolute window
    internal static unsafe double CQualifierIon_GetAbsoluteWindow(CQualifierIon* ion)
    {
        return QuanDocuments.Number(ion, "AbsoluteWindow");
    }
}
