// Stand-in for the missing native engine: the CQuanFile natives that the managed code calls.
// A quan file is a <Bracket> element of an XQN file (form in XqnDocuments.cs): its <SeqRow> elements
// are the rows and its <Component> elements the quan components (QuanNode blocks it owns).
using System;
using System.Linq;
internal partial class Module1
{
    internal static unsafe CQuanComponent* CQuanFile_GetComponent(CQuanFile* a0, int a1)
    {
        return (CQuanComponent*)QuanDocuments.Child(a0, "Component", a1);
    }

    internal static unsafe int CQuanFile_GetComponentCount(CQuanFile* a0)
    {
        return QuanDocuments.Count(a0, "Component");
    }

    // the row's sequence row block (owned by the quan file); a row outside the list reads as an empty row
    internal static unsafe CSeqRow* CQuanFile_GetSeqRow(CQuanFile* a0, int a1)
    {
        QuanNode node = QuanDocuments.Node(a0);
        return (CSeqRow*)node.Owned("SeqRow " + a1,
            () => (IntPtr)Module1.CSeqRow_FromXml(a1 < 0 ? null : node.Element.Elements("SeqRow").ElementAtOrDefault(a1)),
            block => NativeObjects.Free((void*)block));
    }
}
