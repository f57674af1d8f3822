// Stand-in for the missing native engine: the CScanEvent natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void cbs(CScanEvent* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CScanEvent* cgj(CScanEvent* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_Destroy(CScanEvent* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_GetActivationOptions(CScanEvent* a0, int* a1, double* a2, int* a3, double* a4, int* a5, double* a6, int* a7, double* a8, int* a9, double* a10)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_GetCounts(CScanEvent* a0, int* a1, int* a2, int* a3, int* a4, int* a5)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_GetEventInfo(CScanEvent* a0, int* a1, int* a2, int* a3, int* a4, double* a5)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_GetMassRanges(CScanEvent* a0, double* a1, double* a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CScanEvent_GetName(CScanEvent* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_GetOptions(CScanEvent* a0, int* a1, int* a2, int* a3, int* a4, int* a5, int* a6, int* a7, int* a8, int* a9, double* a10)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_GetPrecursors(CScanEvent* a0, double* a1, double* a2, uint* a3, double* a4, int* a5, double* a6, double* a7)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_GetScanType(CScanEvent* a0, int* a1, int* a2, int* a3, int* a4, int* a5, int* a6, int* a7, int* a8)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_GetSourceFragmentation(CScanEvent* a0, int* a1, int* a2, int* a3, int* a4, int* a5, int* a6, int* a7, int* a8, double* a9)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_GetSourceFragmentationMassRanges(CScanEvent* a0, double* a1, double* a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_SetActivationOptions(CScanEvent* a0, int a1, double a2, int a3, double a4, int a5, double a6, int a7, double a8, int a9, double a10)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_SetEventInfo(CScanEvent* a0, int a1, int a2, int a3, int a4, char* a5, int a6, double* a7)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_SetMassRanges(CScanEvent* a0, int a1, double* a2, double* a3)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_SetOptions(CScanEvent* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, double a10)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_SetPrecursors(CScanEvent* a0, int a1, double* a2, double* a3, uint* a4, double* a5, int* a6, double* a7, double* a8)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_SetScanType(CScanEvent* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_SetSourceFragmentation(CScanEvent* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, double* a10)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CScanEvent_SetSourceFragmentationMassRanges(CScanEvent* a0, int a1, double* a2, double* a3)
    {
        throw new NotImplementedException();
    }

}
