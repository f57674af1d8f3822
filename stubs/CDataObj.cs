// Stand-in for the missing native engine: the CDataObj natives that the managed code calls. A CDataObj
// (24 bytes, CspecList.cs) names a device of a raw file: +8 its number, +12 the CRawfile*, +16 its type.
internal partial class Module1
{
    internal static unsafe CVirtualData* GetVirtualDevice(CDataObj* dataObj)
    {
        return Module1.CRawfile_GetVirtualDevice((void*)(*(int*)((byte*)dataObj + 12)), (VirtualDeviceType)(*(int*)((byte*)dataObj + 16)), *(int*)((byte*)dataObj + 8));
    }
}
