// Stand-in for the missing native engine: the void natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void __ExceptionPtrCopy(void* a0, void* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRawfile_FindVirtualDevice(void* a0, VirtualDeviceType a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRawfile_GetVirtualDevice(void* a0, VirtualDeviceType a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void operator_delete_array(void* a0)
    {
        throw new NotImplementedException();
    }

}
