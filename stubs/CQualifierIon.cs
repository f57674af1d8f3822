// Stand-in for the missing native engine: the CQualifierIon natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe bool czj(CQualifierIon* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe bool czk(CQualifierIon* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe bool czl(CQualifierIon* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double czm(CQualifierIon* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double czn(CQualifierIon* a0)
    {
        throw new NotImplementedException();
    }

}
