// Stand-in for the missing native engine: the CQuanResultsRow natives that the managed code calls.
// A quan results row is a <RowResult> element of a component (form in XqnDocuments.cs); its block is
// a QuanNode block that owns the blocks of its peaks.
using System;
using System.Xml.Linq;
internal partial class Module1
{
    // the detected peak of the integration (-1 selected, 0 method, 1 user, 2 manual), or null when the
    // row has no such integration or it found no peak
    internal static unsafe CPeak* CQuanResultsRow_GetPeak(CQuanResultsRow* a0, int a1)
    {
        QuanNode node = QuanDocuments.Node(a0);
        int type = XqnDocuments.ResolveType(node.Element, a1);
        return (CPeak*)node.Owned("Peak " + type, () =>
        {
            XElement integration = XqnDocuments.Integration(node.Element, type);
            XElement peak = integration == null ? null : integration.Element("Peak");
            return peak == null ? IntPtr.Zero : (IntPtr)Module1.CPeak_FromXml(peak);
        }, block => QuanDocuments.Release((void*)block));
    }
}
