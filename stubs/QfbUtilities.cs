// Stand-in for the missing native engine: the QfbUtilities natives that the managed code calls.
// Each member forwards to the operation of its family file (CRsltFile, CRawfileInfo, CXQNFile, CQuanFile,
// CQuanComponent, CQuanResultsRow).
public partial struct QfbUtilities
{
    public static unsafe CComponentIO* CQuanComponent_GetComponentIO(CQuanComponent* component, int peakType, int rowIndex)
    {
        return Module1.CQuanComponent_GetComponentIO(component, peakType, rowIndex);
    }

    public static unsafe CQuanResultsRow* CQuanComponent_GetQuanResultsRow(CQuanComponent* component, int rowIndex)
    {
        return Module1.CQuanComponent_GetQuanResultsRow(component, rowIndex);
    }

    public static unsafe CSeqRow* CQuanFile_seqRowPtr(CQuanFile* quanFile, int rowIndex)
    {
        return Module1.CQuanFile_GetSeqRow(quanFile, rowIndex);
    }

    public static unsafe CPeak* CQuanResultsRow_m_qCompPeakAreas(CQuanResultsRow* row, int peakType)
    {
        return Module1.CQuanResultsRow_GetPeak(row, peakType);
    }

    // number of controllers of the file info
    public static unsafe int CRawfileInfo_DetectorCount(CRawfileInfo* fileInfo)
    {
        return Module1.getNumInstRecords(fileInfo);
    }

    // releases what the results file owns and unties its block (delete frees it)
    public static unsafe void CRsltFile_CloseResults(CRsltFile* resultsFile)
    {
        QuanDocuments.Close(resultsFile);
    }

    public static unsafe int CXQNFile_m_vBrackets_m_Length(CXQNFile* xqnFile)
    {
        return Module1.CXQNFile_GetBracketCount(xqnFile);
    }

    public static unsafe CBracket* CXQNFile_m_vBrackets(CXQNFile* xqnFile, int index)
    {
        return Module1.CXQNFile_GetBracket(xqnFile, index);
    }

    public static unsafe void delete(CRsltFile* resultsFile)
    {
        Module1.delete(resultsFile);
    }

}
