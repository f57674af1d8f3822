// Stand-in for the missing native engine: the CspecListAverager natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void bde(CspecListAverager* a0, _fi_scan_index* a1, int a2, VirtualDeviceType a3, CVirtualMS* a4)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CspecListAverager* CspecListAverager_Construct(CspecListAverager* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CspecListAverager_Destroy(CspecListAverager* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void dit(CspecListAverager* a0, CspecListAverager* a1)
    {
        throw new NotImplementedException();
    }

}
