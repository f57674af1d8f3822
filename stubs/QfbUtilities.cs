// Stand-in for the missing native engine: the QfbUtilities natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
public partial struct QfbUtilities
{
    public static unsafe CComponentIO* CQuanComponent_GetComponentIO(CQuanComponent* a0, int a1, int a2)
    {
        throw new NotImplementedException();
    }

    public static unsafe CQuanResultsRow* CQuanComponent_GetQuanResultsRow(CQuanComponent* a0, int a1)
    {
        throw new NotImplementedException();
    }

    public static unsafe CSeqRow* CQuanFile_seqRowPtr(CQuanFile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    public static unsafe CPeak* CQuanResultsRow_m_qCompPeakAreas(CQuanResultsRow* a0, int a1)
    {
        throw new NotImplementedException();
    }

    public static unsafe int CRawfileInfo_DetectorCount(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    public static unsafe void CRsltFile_CloseResults(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

    public static unsafe int CXQNFile_m_vBrackets_m_Length(CXQNFile* a0)
    {
        throw new NotImplementedException();
    }

    public static unsafe CBracket* CXQNFile_m_vBrackets(CXQNFile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    public static unsafe void delete(CRsltFile* a0)
    {
        throw new NotImplementedException();
    }

}
