// Stand-in for the missing native engine: the CVirtualUV natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void ciy(CVirtualUV* a0, int a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cjc(CVirtualUV* a0, CVirtualUV* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CVirtualUV_Destroy(CVirtualUV* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe _fi_uv_scan_index* CVirtualUV_GetScanIndex(CVirtualUV* a0, int a1)
    {
        // the UV index record of the device's scan a1 (RawScans.cs), null when there is no such scan
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)a0);
        return device == null ? null : device.GetUVIndex(a1);
    }

}
