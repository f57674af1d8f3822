// Stand-in for the missing native engine: the CMassRange natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe double bww(CMassRange* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double bwx(CMassRange* a0)
    {
        throw new NotImplementedException();
    }

}
