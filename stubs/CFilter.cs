// Stand-in for the missing native engine: the CFilter natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void CFilter_Destroy(CFilter* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CFilter_SetActivationOptions(CFilter* a0, int a1, double a2, int a3, double a4, int a5, double a6, int a7, double a8, int a9, double a10)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CFilter_SetFilterInfo(CFilter* a0, int a1, int a2, double a3, uint a4, int a5, char* a6, char* a7, int a8, double* a9)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CFilter_SetMassRanges(CFilter* a0, int a1, double* a2, double* a3)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CFilter_SetOptions(CFilter* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, double a10)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CFilter_SetPrecursors(CFilter* a0, int a1, double* a2, double* a3, uint* a4, int* a5, double* a6, double* a7)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CFilter_SetScanType(CFilter* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CFilter_SetSourceFragmentation(CFilter* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, double* a10, int* a11)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CFilter* chf(CFilter* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cls(CFilter* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double FilterInterface_GetMassList(CFilter* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int FilterInterface_GetMassListRangeCount(CFilter* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double FilterInterface_GetMassPrecisionEstimate(CFilter* a0)
    {
        throw new NotImplementedException();
    }

}
