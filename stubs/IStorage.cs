// Stand-in for the missing native engine: the IStorage natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe uint IStorage_Commit(IStorage* a0, uint a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint IStorage_EnumSubstorages(IStorage* a0, CStringArray* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void IStorage_Release(IStorage* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe IStorage* IStorage_Open(char* a0, int a1, int a2)
    {
        throw new NotImplementedException();
    }
}
