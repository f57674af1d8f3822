// Stand-in for the missing native engine: the CQuanComponent natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe int CQuanComponent_HasIntegrationType(CQuanComponent* a0, int a1, int a2)
    {
        throw new NotImplementedException();
    }

}
