// Stand-in for the missing native engine: the CCalibrationFile natives that the managed code calls.
// A calibration file is the XML document <CalibrationFile> (form in XqnDocuments.cs); its block is a
// QuanNode block that owns its header and the blocks of its <CalibrationData> elements.
internal partial class Module1
{
    internal static unsafe CCalibrationData* CCalibrationFile_GetCalibrationData(CCalibrationFile* a0, int a1)
    {
        return (CCalibrationData*)QuanDocuments.Child(a0, "CalibrationData", a1);
    }

    internal static unsafe int CCalibrationFile_GetCalibrationDataCount(CCalibrationFile* a0)
    {
        return QuanDocuments.Count(a0, "CalibrationData");
    }

    internal static unsafe CHeader* CCalibrationFile_GetHeader(CCalibrationFile* a0)
    {
        return QuanDocuments.Header(a0);
    }

    internal static unsafe CCalibrationFile* CCalibrationFile_Open(char* a0, int a1)
    {
        return (CCalibrationFile*)QuanDocuments.Open(a0, a1, "CalibrationFile");
    }

    // destructor: releases the blocks the file owns and unties it (IOUtil.delete frees the block);
    // destroying a block that is not an open calibration file (already destroyed) is an error
    internal static unsafe void CCalibrationFile_Destroy(CCalibrationFile* a0)
    {
        QuanDocuments.Node(a0);
        QuanDocuments.Close(a0);
    }
}
