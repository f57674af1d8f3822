// Stand-in for the missing native engine: the CReplicate natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe double CReplicate_GetAmount(CReplicate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CReplicate_GetAreaRatio(CReplicate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CReplicate_GetExclude(CReplicate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CReplicate_GetHeightRatio(CReplicate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CReplicate_GetResultFileName(CReplicate* a0)
    {
        throw new NotImplementedException();
    }

}
