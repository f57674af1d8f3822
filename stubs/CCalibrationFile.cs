// Stand-in for the missing native engine: the CCalibrationFile natives that the managed code calls.
// A calibration file is the XML document <CalibrationFile> (form in XqnDocuments.cs); its block is a
// QuanNode block that owns its header and the blocks of its <CalibrationData> elements.
internal partial class Module1
{
    internal static unsafe CCalibrationData* CCalibrationFile_GetCalibrationData(CCalibrationFile* file, int index)
    {
        return (CCalibrationData*)QuanDocuments.Child(file, "CalibrationData", index);
    }

    internal static unsafe int CCalibrationFile_GetCalibrationDataCount(CCalibrationFile* file)
    {
        return QuanDocuments.Count(file, "CalibrationData");
    }

    internal static unsafe CHeader* CCalibrationFile_GetHeader(CCalibrationFile* file)
    {
        return QuanDocuments.Header(file);
    }

    internal static unsafe CCalibrationFile* CCalibrationFile_Open(char* fileName, int readOnly)
    {
        return (CCalibrationFile*)QuanDocuments.Open(fileName, readOnly, "CalibrationFile");
    }

    // destructor: releases the blocks the file owns and unties it (IOUtil.delete frees the block);
    // destroying a block that is not an open calibration file (already destroyed) is an error
    internal static unsafe void CCalibrationFile_Destroy(CCalibrationFile* file)
    {
        QuanDocuments.Node(file);
        QuanDocuments.Close(file);
    }
}
