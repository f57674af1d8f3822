// Stand-in for the missing native engine: the CArrMSScanEvents natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe int cdr(CArrMSScanEvents* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CScanEvent* djl(CArrMSScanEvents* a0, int a1)
    {
        throw new NotImplementedException();
    }

}
