// Stand-in for the missing native engine: the char natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe CCalibrationFile* CCalibrationFile_Open(char* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CProcMethod* CProcMethod_Open(char* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRawfile* CRawfile_Open(char* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRsltFile* CRsltFile_Open(char* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CXQNFile* CXQNFile_Open(char* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe IStorage* IStorage_Open(char* a0, int a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void wcscpy_s(char* a0, uint a1, char* a2)
    {
        throw new NotImplementedException();
    }

}
