// Stand-in for the missing native engine: the CFMObject natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe int CFMObject_Read(CFMObject* a0, IStream* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CFMObject_Read(CFMObject* a0, void* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CFMObject_ReadInt(CFMObject* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CFMObject_Skip(CFMObject* a0, uint a1)
    {
        throw new NotImplementedException();
    }

}
