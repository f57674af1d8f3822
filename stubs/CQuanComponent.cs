// Stand-in for the missing native engine: the CQuanComponent natives that the managed code calls.
// A quan component is a <Component> element of a bracket (form in XqnDocuments.cs); its block is a
// QuanNode block that owns the blocks of its row results and component settings.
using System.Xml.Linq;
internal partial class Module1
{
    internal static unsafe int CQuanComponent_HasIntegrationType(CQuanComponent* component, int peakType, int rowIndex)
    {
        return XqnDocuments.Integration(XqnDocuments.RowResult(QuanDocuments.Element(component), rowIndex), peakType) != null ? 1 : 0;
    }

    // the component's results in the row, or null when the row has none
    internal static unsafe CQuanResultsRow* CQuanComponent_GetQuanResultsRow(CQuanComponent* component, int rowIndex)
    {
        QuanNode node = QuanDocuments.Node(component);
        return (CQuanResultsRow*)node.OwnedNode("RowResult " + rowIndex, XqnDocuments.RowResult(node.Element, rowIndex));
    }

    // the settings of the component in the row for the peak type (-1 selected, 0 method, 1 user,
    // 2 manual): the integration's own settings, else the component's (never null)
    internal static unsafe CComponentIO* CQuanComponent_GetComponentIO(CQuanComponent* component, int peakType, int rowIndex)
    {
        QuanNode node = QuanDocuments.Node(component);
        XElement integration = XqnDocuments.Integration(XqnDocuments.RowResult(node.Element, rowIndex), peakType);
        XElement settings = integration == null ? null : integration.Element("ComponentSettings");
        string key = settings == null ? "ComponentSettings" : "ComponentSettings " + rowIndex + " " + peakType;
        settings = settings ?? node.Element.Element("ComponentSettings") ?? new XElement("ComponentSettings");
        return (CComponentIO*)node.OwnedNode(key, settings);
    }
}
