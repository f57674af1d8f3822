// Stand-in for the missing native engine: the CDataObj natives that the managed code calls. A CDataObj
// (24 bytes, CspecList.cs) names a device of a raw file: +8 its number, +12 the CRawfile*, +16 its type.
internal partial class Module1
{
    internal static unsafe CVirtualData* GetVirtualDevice(CDataObj* a0)
    {
        return Module1.CRawfile_GetVirtualDevice((void*)(*(int*)((byte*)a0 + 12)), (VirtualDeviceType)(*(int*)((byte*)a0 + 16)), *(int*)((byte*)a0 + 8));
    }
}
