// Stand-in for the missing native engine: the CRsltFile natives that the managed code calls.
// A results file is the XML document <ResultsFile> (form in QuanDocuments.cs); its block is a QuanNode
// block, and its header, sample row, raw-file info, processing method and peaks are blocks it owns.
using System;
internal partial class Module1
{
    internal static unsafe CRsltFile* CRsltFile_Open(char* fileName, int readOnly)
    {
        return (CRsltFile*)QuanDocuments.Open(fileName, readOnly, "ResultsFile");
    }

    internal static unsafe CHeader* CRsltFile_GetHeader(CRsltFile* resultsFile)
    {
        return QuanDocuments.Header(resultsFile);
    }

    internal static unsafe CSeqRow* CRsltFile_GetSeqRow(CRsltFile* resultsFile)
    {
        QuanNode node = QuanDocuments.Node(resultsFile);
        return (CSeqRow*)node.Owned("SeqRow",
            () => (IntPtr)Module1.CSeqRow_FromXml(node.Element.Element("SeqRow")),
            block => NativeObjects.Free((void*)block));
    }

    internal static unsafe CRawfileInfo* CRsltFile_GetRawfileInfo(CRsltFile* resultsFile)
    {
        QuanNode node = QuanDocuments.Node(resultsFile);
        return (CRawfileInfo*)node.Owned("FileInfo",
            () => (IntPtr)Module1.CRawfileInfo_FromXml(node.Element.Element("FileInfo")),
            block => { Module1.CRawfileInfo_Destroy((CRawfileInfo*)block); Module1.delete((void*)block); });
    }

    // the embedded method; a file without one reads as an empty method
    internal static unsafe CProcMethod* CRsltFile_GetProcMethod(CRsltFile* resultsFile)
    {
        return QuanDocuments.Method(resultsFile);
    }

    private static unsafe int Performed(CRsltFile* resultsFile, string step)
    {
        return QuanDocuments.Flag(QuanDocuments.Part(QuanDocuments.Element(resultsFile), "Performed"), step);
    }

    internal static unsafe int CRsltFile_GetQuanPerformed(CRsltFile* resultsFile)
    {
        return Performed(resultsFile, "Quan");
    }

    internal static unsafe int CRsltFile_GetQualPerformed(CRsltFile* resultsFile)
    {
        return Performed(resultsFile, "Qual");
    }

    internal static unsafe int CRsltFile_GetQualPeakDetectionPerformed(CRsltFile* resultsFile)
    {
        return Performed(resultsFile, "QualPeakDetection");
    }

    internal static unsafe int CRsltFile_GetLibrarySearchPerformed(CRsltFile* resultsFile)
    {
        return Performed(resultsFile, "LibrarySearch");
    }

    internal static unsafe int CRsltFile_GetSpecEnhancementPerformed(CRsltFile* resultsFile)
    {
        return Performed(resultsFile, "SpecEnhancement");
    }

    internal static unsafe int CRsltFile_GetQuanPeakCount(CRsltFile* resultsFile)
    {
        return QuanDocuments.Count(resultsFile, "QuanPeaks/Peak");
    }

    internal static unsafe CPeak* CRsltFile_GetQuanPeak(CRsltFile* resultsFile, int index)
    {
        return (CPeak*)QuanDocuments.Child(resultsFile, "QuanPeaks/Peak", index);
    }

    internal static unsafe int CRsltFile_GetQualPeakCount(CRsltFile* resultsFile)
    {
        return QuanDocuments.Count(resultsFile, "QualPeaks/Peak");
    }

    internal static unsafe CPeak* CRsltFile_GetQualPeak(CRsltFile* resultsFile, int index)
    {
        return (CPeak*)QuanDocuments.Child(resultsFile, "QualPeaks/Peak", index);
    }
}
