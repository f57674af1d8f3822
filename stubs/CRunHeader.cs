// Stand-in for the missing native engine: the CRunHeader natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void CRunHeader_Assign(CRunHeader* a0, CRunHeader* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CRunHeader_Destroy(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

}
