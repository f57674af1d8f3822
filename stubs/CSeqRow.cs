// Stand-in for the missing native engine: the CSeqRow natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void CSeqRow_GetNumbers(CSeqRow* a0, int* a1, int* a2, int* a3, int* a4, double* a5, double* a6, double* a7, double* a8, double* a9)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CSeqRow_GetText(CSeqRow* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CSeqRow_SetNumbers(CSeqRow* a0, int a1, int a2, int a3, int a4, double a5, double a6, double a7, double a8, double a9)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CSeqRow_SetText(CSeqRow* a0, int a1, char* a2)
    {
        throw new NotImplementedException();
    }

}
