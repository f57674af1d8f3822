// Stand-in for the missing native engine: the CQuanResultsRow natives that the managed code calls.
// A quan results row is a <RowResult> element of a component (form in XqnDocuments.cs); its block is
// a QuanNode block that owns the blocks of its peaks.
using System.Xml.Linq;
internal partial class Module1
{
    // the detected peak of the integration (-1 selected, 0 method, 1 user, 2 manual), or null when the
    // row has no such integration or it found no peak
    internal static unsafe CPeak* CQuanResultsRow_GetPeak(CQuanResultsRow* row, int peakType)
    {
        QuanNode node = QuanDocuments.Node(row);
        int type = XqnDocuments.ResolveType(node.Element, peakType);
        XElement integration = XqnDocuments.Integration(node.Element, type);
        return (CPeak*)node.OwnedNode("Peak " + type, integration == null ? null : integration.Element("Peak"));
    }
}
