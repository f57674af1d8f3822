// Stand-in for the missing native engine: the CQuanFile natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe CQuanComponent* CQuanFile_GetComponent(CQuanFile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CQuanFile_GetComponentCount(CQuanFile* a0)
    {
        throw new NotImplementedException();
    }

}
