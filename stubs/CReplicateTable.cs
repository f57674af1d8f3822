// Stand-in for the missing native engine: the CReplicateTable natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe double CReplicateTable_GetAmount(CReplicateTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CReplicateTable_GetDateTime(CReplicateTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CReplicateTable_GetExclude(CReplicateTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CReplicateTable_GetId(CReplicateTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CReplicateTable_GetLevelName(CReplicateTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CReplicateTable_GetLogOn(CReplicateTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CReplicateTable_GetRawFileName(CReplicateTable* a0)
    {
        throw new NotImplementedException();
    }

}
