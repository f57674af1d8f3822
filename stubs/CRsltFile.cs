// Stand-in for the missing native engine: the CRsltFile natives that the managed code calls.
// A results file is the XML document <ResultsFile> (form in QuanDocuments.cs); its block is a QuanNode
// block, and its header, sample row, raw-file info, processing method and peaks are blocks it owns.
using System;
internal partial class Module1
{
    internal static unsafe CRsltFile* CRsltFile_Open(char* a0, int a1)
    {
        return (CRsltFile*)QuanDocuments.Open(a0, a1, "ResultsFile");
    }

    internal static unsafe CHeader* CRsltFile_GetHeader(CRsltFile* a0)
    {
        return QuanDocuments.Header(a0);
    }

    internal static unsafe CSeqRow* CRsltFile_GetSeqRow(CRsltFile* a0)
    {
        QuanNode node = QuanDocuments.Node(a0);
        return (CSeqRow*)node.Owned("SeqRow",
            () => (IntPtr)Module1.CSeqRow_FromXml(node.Element.Element("SeqRow")),
            block => NativeObjects.Free((void*)block));
    }

    internal static unsafe CRawfileInfo* CRsltFile_GetRawfileInfo(CRsltFile* a0)
    {
        QuanNode node = QuanDocuments.Node(a0);
        return (CRawfileInfo*)node.Owned("FileInfo",
            () => (IntPtr)Module1.CRawfileInfo_FromXml(node.Element.Element("FileInfo")),
            block => { Module1.CRawfileInfo_Destroy((CRawfileInfo*)block); Module1.delete((void*)block); });
    }

    // the embedded method; a file without one reads as an empty method
    internal static unsafe CProcMethod* CRsltFile_GetProcMethod(CRsltFile* a0)
    {
        return QuanDocuments.Method(a0);
    }

    private static unsafe int Performed(CRsltFile* a0, string step)
    {
        return QuanDocuments.Flag(QuanDocuments.Part(QuanDocuments.Element(a0), "Performed"), step);
    }

    internal static unsafe int CRsltFile_GetQuanPerformed(CRsltFile* a0)
    {
        return Performed(a0, "Quan");
    }

    internal static unsafe int CRsltFile_GetQualPerformed(CRsltFile* a0)
    {
        return Performed(a0, "Qual");
    }

    internal static unsafe int CRsltFile_GetQualPeakDetectionPerformed(CRsltFile* a0)
    {
        return Performed(a0, "QualPeakDetection");
    }

    internal static unsafe int CRsltFile_GetLibrarySearchPerformed(CRsltFile* a0)
    {
        return Performed(a0, "LibrarySearch");
    }

    internal static unsafe int CRsltFile_GetSpecEnhancementPerformed(CRsltFile* a0)
    {
        return Performed(a0, "SpecEnhancement");
    }

    internal static unsafe int CRsltFile_GetQuanPeakCount(CRsltFile* a0)
    {
        return QuanDocuments.Count(a0, "QuanPeaks/Peak");
    }

    internal static unsafe CPeak* CRsltFile_GetQuanPeak(CRsltFile* a0, int a1)
    {
        return (CPeak*)QuanDocuments.Child(a0, "QuanPeaks/Peak", a1);
    }

    internal static unsafe int CRsltFile_GetQualPeakCount(CRsltFile* a0)
    {
        return QuanDocuments.Count(a0, "QualPeaks/Peak");
    }

    internal static unsafe CPeak* CRsltFile_GetQualPeak(CRsltFile* a0, int a1)
    {
        return (CPeak*)QuanDocuments.Child(a0, "QualPeaks/Peak", a1);
    }
}
