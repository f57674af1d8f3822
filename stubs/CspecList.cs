// Stand-in for the missing native engine: the CspecList natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void CspecList_Assign(CspecList* a0, CspecList* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CspecList_Build(CspecList* a0, CRawfile* a1, int a2, int a3, CFilter* a4, int a5, int a6, int a7, int a8)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CspecList* CspecList_Construct(CspecList* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CspecList_Destroy(CspecList* a0)
    {
        throw new NotImplementedException();
    }

}
