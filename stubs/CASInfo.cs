// Stand-in for the missing native engine: the CASInfo natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void CASInfo_GetNumbers(CASInfo* a0, int* a1, int* a2, int* a3, int* a4, int* a5, int* a6)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CASInfo_GetTrayName(CASInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CASInfo_SetNumbers(CASInfo* a0, int a1, int a2, int a3, int a4, int a5, int a6)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CASInfo_SetTrayName(CASInfo* a0, char* a1)
    {
        throw new NotImplementedException();
    }

}
