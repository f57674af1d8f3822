// Stand-in for the missing native engine: the CCalibrationData natives that the managed code calls.
// Calibration data is a <CalibrationData Component> element of a calibration file (form in
// XqnDocuments.cs); its replicates and target ion ratios are QuanNode blocks of its <Replicate> and
// <TargetIonRatio> elements.
internal partial class Module1
{
    internal static unsafe char* CCalibrationData_GetComponentName(CCalibrationData* calibrationData)
    {
        return QuanDocuments.Chars(calibrationData, "Component");
    }

    // number of replicates
    internal static unsafe int CCalibrationData_GetReplicateCount(CCalibrationData* calibrationData)
    {
        return QuanDocuments.Count(calibrationData, "Replicate");
    }

    // replicate index (0-based)
    internal static unsafe CReplicateTable* CCalibrationData_GetReplicate(CCalibrationData* calibrationData, int index)
    {
        return (CReplicateTable*)QuanDocuments.Child(calibrationData, "Replicate", index);
    }

    internal static unsafe int CCalibrationData_GetTargetIonRatioCount(CCalibrationData* calibrationData)
    {
        return QuanDocuments.Count(calibrationData, "TargetIonRatio");
    }

    internal static unsafe CIonRatioTable* CCalibrationData_GetTargetIonRatio(CCalibrationData* calibrationData, int index)
    {
        return (CIonRatioTable*)QuanDocuments.Child(calibrationData, "TargetIonRatio", index);
    }
}
