// Stand-in for the missing native engine: the IOUtil natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
public partial struct IOUtil
{
    public static unsafe void delete(CCalibrationFile* a0)
    {
        throw new NotImplementedException();
    }

}
