// Stand-in for the missing native engine: the CQuanFile natives that the managed code calls.
// A quan file is a <Bracket> element of an XQN file (form in XqnDocuments.cs): its <SeqRow> elements
// are the rows and its <Component> elements the quan components (QuanNode blocks it owns).
using System;
using System.Linq;
internal partial class Module1
{
    internal static unsafe CQuanComponent* CQuanFile_GetComponent(CQuanFile* quanFile, int index)
    {
        return (CQuanComponent*)QuanDocuments.Child(quanFile, "Component", index);
    }

    internal static unsafe int CQuanFile_GetComponentCount(CQuanFile* quanFile)
    {
        return QuanDocuments.Count(quanFile, "Component");
    }

    // the row's sequence row block (owned by the quan file); a row outside the list reads as an empty row
    internal static unsafe CSeqRow* CQuanFile_GetSeqRow(CQuanFile* quanFile, int rowIndex)
    {
        QuanNode node = QuanDocuments.Node(quanFile);
        return (CSeqRow*)node.Owned("SeqRow " + rowIndex,
            () => (IntPtr)Module1.CSeqRow_FromXml(rowIndex < 0 ? null : node.Element.Elements("SeqRow").ElementAtOrDefault(rowIndex)),
            block => NativeObjects.Free((void*)block));
    }
}
