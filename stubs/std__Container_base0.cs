// Stand-in for the missing native engine: the std..Container.base0 natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void OrphanAll(std._Container_base0* a0)
    {
        throw new NotImplementedException();
    }

}
