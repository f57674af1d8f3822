// Stand-in for the missing native engine: the ATL.CSimpleString natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe int CSimpleString_GetString(ATL.CSimpleString* a0)
    {
        throw new NotImplementedException();
    }

}
