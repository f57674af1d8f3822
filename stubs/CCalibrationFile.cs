// Stand-in for the missing native engine: the CCalibrationFile natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe CCalibrationData* CCalibrationFile_GetCalibrationData(CCalibrationFile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CCalibrationFile_GetCalibrationDataCount(CCalibrationFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CHeader* CCalibrationFile_GetHeader(CCalibrationFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CCalibrationFile* CCalibrationFile_Open(char* a0, int a1)
    {
        throw new NotImplementedException();
    }
}
