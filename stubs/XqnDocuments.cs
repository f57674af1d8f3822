// Stand-in for the missing native engine: the XML documents of an XQN quan file and of a calibration
// file. Their blocks are QuanNode blocks (QuanDocuments.cs) and their parts use the forms of the other
// documents: a header is a <Header> (CHeader.cs), a sample row a <SeqRow> (CSeqRow.cs), component
// settings a <ComponentSettings> and a peak a <Peak> (QuanDocuments.cs). Numbers are in the invariant
// culture; a missing attribute reads as 0 or "".
//
// <XqnFile BracketType(XUnspecified|XOverlapped|XNonBracketed|XNonOverlapped|XOpen)>     XQN quan file
//   <Header .../>
//   <Bracket>*                                   one bracket group; it is also its own quan file
//     <ProcessingMethod .../>?                   the bracket's method: its <SampleReport>/<SummaryReport>
//                                                are the group's reports (absent: none)
//     <SeqRow .../>*                             the sequence rows (samples), row index 0, 1, ... in order
//     <Component>*                               one quan component
//       <ComponentSettings .../>?                its settings, used where a row has none of its own
//                                                (absent: empty settings)
//       <RowResult Row Selected(Method|User|Manual)>*   its results in the row (Row = index of the
//                                                <SeqRow>, from 0); a row without one has no results.
//                                                Selected names the integration the Selected set shows.
//         <Method> <ComponentSettings .../>? <Peak .../>? </Method>?     automatic (method) integration
//         <User> ... </User>?  <Manual> ... </Manual>?                   user and manual integration
//       </RowResult>
//     </Component>
//   </Bracket>
// </XqnFile>
// A component belongs to the Method, User or Manual set of a row when its RowResult for the row has
// that element, and to the Selected set of every row. Its settings in a set are the integration's
// own <ComponentSettings>, else the component's; its detected peak is the integration's <Peak>.
//
// <CalibrationFile>                              calibration file
//   <Header .../>
//   <CalibrationData Component>*                 calibration data of one component
//     <Replicate Amount DateTime Exclude Id Level LogOn RawFile/>*
//     <TargetIonRatio Amounts DateTime Id LogOn RawFile/>*      Amounts: up to 5 numbers separated by
//                                                blanks (amount 1, 2, ...); their number is AmountCount
//   </CalibrationData>
// </CalibrationFile>
// DateTime is an ISO 8601 date and time ("2026-03-02T09:15:00"); Exclude is 1/0 or true/false.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// Reads the parts of XQN and calibration documents for the natives.
/// </summary>
internal static class XqnDocuments
{
    private static readonly string[] IntegrationNames = { "Method", "User", "Manual" };

    /// <summary>
    /// The RowResult element of a component for the row, or null when the row has no results.
    /// </summary>
    internal static XElement RowResult(XElement component, int row)
    {
        return component.Elements("RowResult").FirstOrDefault(r => QuanDocuments.Integer(r, "Row") == row);
    }

    /// <summary>
    /// The integration type a row result's Selected attribute names (0 method, 1 user, 2 manual); a
    /// missing attribute is the method integration.
    /// </summary>
    internal static int SelectedType(XElement rowResult)
    {
        string text = QuanDocuments.Value(rowResult, "Selected");
        if (text.Length == 0)
        {
            return 0;
        }
        for (int i = 0; i < IntegrationNames.Length; i++)
        {
            if (string.Equals(text, IntegrationNames[i], StringComparison.OrdinalIgnoreCase) || text == i.ToString(CultureInfo.InvariantCulture))
            {
                return i;
            }
        }
        throw new FormatException("'" + text + "' is not an integration type (attribute Selected)");
    }

    /// <summary>
    /// The integration type a peak type stands for: -1 is the row's selected one.
    /// </summary>
    internal static int ResolveType(XElement rowResult, int peakType)
    {
        return peakType == -1 ? SelectedType(rowResult) : peakType;
    }

    /// <summary>
    /// The Method, User or Manual element of a row result for the peak type (-1 = selected), or null
    /// when the row result has no such integration (or there is no row result).
    /// </summary>
    internal static XElement Integration(XElement rowResult, int peakType)
    {
        if (rowResult == null)
        {
            return null;
        }
        int type = ResolveType(rowResult, peakType);
        return type >= 0 && type < IntegrationNames.Length ? rowResult.Element(IntegrationNames[type]) : null;
    }

    /// <summary>
    /// An ISO 8601 date and time as an OLE automation date; a missing attribute is 0.
    /// </summary>
    internal static double OleDate(XElement element, string attribute)
    {
        string text = QuanDocuments.Value(element, attribute);
        return text.Length == 0 ? 0.0 : DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).ToOADate();
    }

    /// <summary>
    /// The amounts of a target ion ratio table (at most 5).
    /// </summary>
    internal static double[] Amounts(XElement table)
    {
        string[] parts = QuanDocuments.Value(table, "Amounts").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length > 5)
        {
            throw new FormatException("a target ion ratio has at most 5 amounts (attribute Amounts)");
        }
        return parts.Select(p => double.Parse(p, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
    }
}
