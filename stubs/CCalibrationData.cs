// Stand-in for the missing native engine: the CCalibrationData natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe char* CCalibrationData_GetComponentName(CCalibrationData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int dcy(CCalibrationData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CReplicateTable* dek(CCalibrationData* a0, int a1)
    {
        throw new NotImplementedException();
    }

}
