// Stand-in for the missing native engine: the CLevel natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe double CLevel_GetAmount(CLevel* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CLevel_GetName(CLevel* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CReplicate* CLevel_GetReplicate(CLevel* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CLevel_GetReplicateCount(CLevel* a0)
    {
        throw new NotImplementedException();
    }

}
