// Stand-in for the missing native engine: the CQuanComponent natives that the managed code calls.
// A quan component is a <Component> element of a bracket (form in XqnDocuments.cs); its block is a
// QuanNode block that owns the blocks of its row results and component settings.
using System.Xml.Linq;
internal partial class Module1
{
    internal static unsafe int CQuanComponent_HasIntegrationType(CQuanComponent* a0, int a1, int a2)
    {
        return XqnDocuments.Integration(XqnDocuments.RowResult(QuanDocuments.Element(a0), a2), a1) != null ? 1 : 0;
    }

    // the component's results in the row, or null when the row has none
    internal static unsafe CQuanResultsRow* CQuanComponent_GetQuanResultsRow(CQuanComponent* a0, int a1)
    {
        QuanNode node = QuanDocuments.Node(a0);
        return (CQuanResultsRow*)node.OwnedNode("RowResult " + a1, XqnDocuments.RowResult(node.Element, a1));
    }

    // the settings of the component in the row for the peak type (-1 selected, 0 method, 1 user,
    // 2 manual): the integration's own settings, else the component's (never null)
    internal static unsafe CComponentIO* CQuanComponent_GetComponentIO(CQuanComponent* a0, int a1, int a2)
    {
        QuanNode node = QuanDocuments.Node(a0);
        XElement integration = XqnDocuments.Integration(XqnDocuments.RowResult(node.Element, a2), a1);
        XElement settings = integration == null ? null : integration.Element("ComponentSettings");
        string key = settings == null ? "ComponentSettings" : "ComponentSettings " + a2 + " " + a1;
        settings = settings ?? node.Element.Element("ComponentSettings") ?? new XElement("ComponentSettings");
        return (CComponentIO*)node.OwnedNode(key, settings);
    }
}
