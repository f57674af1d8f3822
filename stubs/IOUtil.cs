// Stand-in for the missing native engine: the IOUtil natives that the managed code calls.
// IOUtil::delete frees a calibration file's block (after calibration::CCalibrationFile::Destroy).
public partial struct IOUtil
{
    public static unsafe void delete(CCalibrationFile* calibrationFile)
    {
        Module1.delete(calibrationFile);
    }
}
