// Stand-in for the missing native engine: the CXQNFile natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void CXQNFile_Close(CXQNFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburBracketType CXQNFile_GetBracketType(CXQNFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CHeader* CXQNFile_GetHeader(CXQNFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CXQNFile* CXQNFile_Open(char* a0, int a1)
    {
        throw new NotImplementedException();
    }
}
