// Stand-in for the missing native engine: the CRsltFile natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe CHeader* CRsltFile_GetHeader(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRsltFile_GetLibrarySearchPerformed(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CProcMethod* CRsltFile_GetProcMethod(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CPeak* CRsltFile_GetQualPeak(CRsltFile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRsltFile_GetQualPeakCount(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRsltFile_GetQualPeakDetectionPerformed(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRsltFile_GetQualPerformed(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CPeak* CRsltFile_GetQuanPeak(CRsltFile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRsltFile_GetQuanPeakCount(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRsltFile_GetQuanPerformed(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRawfileInfo* CRsltFile_GetRawfileInfo(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CSeqRow* CRsltFile_GetSeqRow(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRsltFile_GetSpecEnhancementPerformed(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRsltFile* CRsltFile_Open(char* a0, int a1)
    {
        throw new NotImplementedException();
    }
}
