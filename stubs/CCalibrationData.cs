// Stand-in for the missing native engine: the CCalibrationData natives that the managed code calls.
// Calibration data is a <CalibrationData Component> element of a calibration file (form in
// XqnDocuments.cs); its replicates and target ion ratios are QuanNode blocks of its <Replicate> and
// <TargetIonRatio> elements.
internal partial class Module1
{
    internal static unsafe char* CCalibrationData_GetComponentName(CCalibrationData* a0)
    {
        return QuanDocuments.Chars(a0, "Component");
    }

    // number of replicates
    internal static unsafe int CCalibrationData_GetReplicateCount(CCalibrationData* a0)
    {
        return QuanDocuments.Count(a0, "Replicate");
    }

    // replicate a1 (0-based)
    internal static unsafe CReplicateTable* CCalibrationData_GetReplicate(CCalibrationData* a0, int a1)
    {
        return (CReplicateTable*)QuanDocuments.Child(a0, "Replicate", a1);
    }

    internal static unsafe int CCalibrationData_GetTargetIonRatioCount(CCalibrationData* a0)
    {
        return QuanDocuments.Count(a0, "TargetIonRatio");
    }

    internal static unsafe CIonRatioTable* CCalibrationData_GetTargetIonRatio(CCalibrationData* a0, int a1)
    {
        return (CIonRatioTable*)QuanDocuments.Child(a0, "TargetIonRatio", a1);
    }
}
