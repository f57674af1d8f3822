// Stand-in for the missing native engine: the QfbUtilities natives that the managed code calls.
// Each member forwards to the operation of its family file (CRsltFile, CRawfileInfo, CXQNFile, CQuanFile,
// CQuanComponent, CQuanResultsRow).
public partial struct QfbUtilities
{
    public static unsafe CComponentIO* CQuanComponent_GetComponentIO(CQuanComponent* a0, int a1, int a2)
    {
        return Module1.CQuanComponent_GetComponentIO(a0, a1, a2);
    }

    public static unsafe CQuanResultsRow* CQuanComponent_GetQuanResultsRow(CQuanComponent* a0, int a1)
    {
        return Module1.CQuanComponent_GetQuanResultsRow(a0, a1);
    }

    public static unsafe CSeqRow* CQuanFile_seqRowPtr(CQuanFile* a0, int a1)
    {
        return Module1.CQuanFile_GetSeqRow(a0, a1);
    }

    public static unsafe CPeak* CQuanResultsRow_m_qCompPeakAreas(CQuanResultsRow* a0, int a1)
    {
        return Module1.CQuanResultsRow_GetPeak(a0, a1);
    }

    // number of controllers of the file info
    public static unsafe int CRawfileInfo_DetectorCount(CRawfileInfo* a0)
    {
        return Module1.getNumInstRecords(a0);
    }

    // releases what the results file owns and unties its block (delete frees it)
    public static unsafe void CRsltFile_CloseResults(CRsltFile* a0)
    {
        QuanDocuments.Close(a0);
    }

    public static unsafe int CXQNFile_m_vBrackets_m_Length(CXQNFile* a0)
    {
        return Module1.CXQNFile_GetBracketCount(a0);
    }

    public static unsafe CBracket* CXQNFile_m_vBrackets(CXQNFile* a0, int a1)
    {
        return Module1.CXQNFile_GetBracket(a0, a1);
    }

    public static unsafe void delete(CRsltFile* a0)
    {
        Module1.delete(a0);
    }

}
