// Stand-in for the missing native engine: the CFindCandidate natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe double czo(CFindCandidate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double czp(CFindCandidate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double czq(CFindCandidate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double czr(CFindCandidate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double czs(CFindCandidate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double czt(CFindCandidate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double czu(CFindCandidate* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double czv(CFindCandidate* a0)
    {
        throw new NotImplementedException();
    }

}
