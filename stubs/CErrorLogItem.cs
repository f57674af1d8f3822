// Stand-in for the missing native engine: the CErrorLogItem natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void CErrorLogItem_Destroy(CErrorLogItem* a0)
    {
        NativeObjects.Detach(a0);
    }

}
