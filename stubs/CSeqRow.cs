// Stand-in for the missing native engine: the CSeqRow natives that the managed code calls.
// A sequence row (the sample of a raw file) is a small native block whose first int is an id into
// NativeObjects; its state is a SeqRowState. It is read from one XML element (the raw file's
// <SeqRow>, or any element another document uses for a row), every field an attribute, absent = 0 or "":
//   <SeqRow SampleType="0" BarcodeStatus="0" RowNumber="1" Revision="0"
//           InjVol="10" SampleWt="0" SampleVol="0" ISTDAmt="0" DilFactor="1"
//           SampleId="" SampleName="" FileName="" Path="" InstMeth="" ProcMeth="" CalFile=""
//           Level="" Position="" Barcode="" Comment=""
//           UserText1="" UserText2="" UserText3="" UserText4="" UserText5="" />
// Numbers are in invariant culture; SampleType and BarcodeStatus are the numeric enum values.
// Text field numbers (CSeqRow_GetText/SetText): 0 SampleId .. 10 Comment in the order above,
// 11..15 UserText1..UserText5.
using System;
using System.Globalization;
using System.Xml.Linq;

/// <summary>
/// The state of a native sequence row.
/// </summary>
internal sealed class SeqRowState
{
    internal static readonly string[] IntNames = { "SampleType", "BarcodeStatus", "RowNumber", "Revision" };
    internal static readonly string[] DoubleNames = { "InjVol", "SampleWt", "SampleVol", "ISTDAmt", "DilFactor" };
    internal static readonly string[] TextNames =
    {
        "SampleId", "SampleName", "FileName", "Path", "InstMeth", "ProcMeth", "CalFile", "Level",
        "Position", "Barcode", "Comment", "UserText1", "UserText2", "UserText3", "UserText4", "UserText5"
    };

    internal readonly int[] Ints = new int[4];
    internal readonly double[] Doubles = new double[5];
    internal readonly string[] Texts = new string[16];

    internal SeqRowState()
    {
        for (int i = 0; i < Texts.Length; i++)
        {
            Texts[i] = string.Empty;
        }
    }

    internal static SeqRowState FromXml(XElement e)
    {
        SeqRowState s = new SeqRowState();
        if (e == null)
        {
            return s;
        }
        for (int i = 0; i < IntNames.Length; i++)
        {
            s.Ints[i] = XmlValues.Int(e, IntNames[i], 0);
        }
        for (int i = 0; i < DoubleNames.Length; i++)
        {
            s.Doubles[i] = XmlValues.Double(e, DoubleNames[i], 0.0);
        }
        for (int i = 0; i < TextNames.Length; i++)
        {
            s.Texts[i] = (string)e.Attribute(TextNames[i]) ?? string.Empty;
        }
        return s;
    }

    internal XElement ToXml(string name)
    {
        XElement e = new XElement(name);
        for (int i = 0; i < IntNames.Length; i++)
        {
            e.SetAttributeValue(IntNames[i], XmlValues.Num(Ints[i]));
        }
        for (int i = 0; i < DoubleNames.Length; i++)
        {
            e.SetAttributeValue(DoubleNames[i], XmlValues.Num(Doubles[i]));
        }
        for (int i = 0; i < TextNames.Length; i++)
        {
            e.SetAttributeValue(TextNames[i], Texts[i]);
        }
        return e;
    }
}

/// <summary>
/// Attribute readers and number writers shared by the stand-in's XML documents: numbers in invariant culture.
/// </summary>
internal static class XmlValues
{
    internal static string Num(double v)
    {
        return v.ToString("R", CultureInfo.InvariantCulture);
    }

    internal static string Num(int v)
    {
        return v.ToString(CultureInfo.InvariantCulture);
    }

    internal static string Num(long v)
    {
        return v.ToString(CultureInfo.InvariantCulture);
    }

    internal static int Int(XElement e, string name, int absent)
    {
        XAttribute a = e == null ? null : e.Attribute(name);
        return a == null ? absent : int.Parse(a.Value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    internal static long Long(XElement e, string name, long absent)
    {
        XAttribute a = e == null ? null : e.Attribute(name);
        return a == null ? absent : long.Parse(a.Value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    internal static double Double(XElement e, string name, double absent)
    {
        XAttribute a = e == null ? null : e.Attribute(name);
        return a == null ? absent : double.Parse(a.Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    internal static bool Bool(XElement e, string name)
    {
        XAttribute a = e == null ? null : e.Attribute(name);
        if (a == null)
        {
            return false;
        }
        string v = a.Value.Trim();
        return v == "1" || string.Equals(v, "true", StringComparison.OrdinalIgnoreCase);
    }

    internal static string Text(XElement e, string name)
    {
        XAttribute a = e == null ? null : e.Attribute(name);
        return a == null ? string.Empty : a.Value;
    }
}

internal partial class Module1
{
    /// <summary>
    /// A new native sequence row read from the element (form at the top of this file); a null
    /// element gives an empty row.
    /// </summary>
    internal static unsafe CSeqRow* CSeqRow_FromXml(XElement e)
    {
        return (CSeqRow*)NativeObjects.New(SeqRowState.FromXml(e), 4u);
    }

    internal static unsafe void CSeqRow_GetNumbers(CSeqRow* row, int* sampleType, int* barcodeStatus, int* rowNumber, int* revision, double* injectionVolume, double* sampleWeight, double* sampleVolume, double* istdAmount, double* dilutionFactor)
    {
        SeqRowState s = NativeObjects.Get<SeqRowState>(row);
        *sampleType = s.Ints[0];
        *barcodeStatus = s.Ints[1];
        *rowNumber = s.Ints[2];
        *revision = s.Ints[3];
        *injectionVolume = s.Doubles[0];
        *sampleWeight = s.Doubles[1];
        *sampleVolume = s.Doubles[2];
        *istdAmount = s.Doubles[3];
        *dilutionFactor = s.Doubles[4];
    }

    internal static unsafe char* CSeqRow_GetText(CSeqRow* row, int field)
    {
        SeqRowState s = NativeObjects.Get<SeqRowState>(row);
        return NativeObjects.Chars(field >= 0 && field < s.Texts.Length ? s.Texts[field] : string.Empty);
    }

    internal static unsafe void CSeqRow_SetNumbers(CSeqRow* row, int sampleType, int barcodeStatus, int rowNumber, int revision, double injectionVolume, double sampleWeight, double sampleVolume, double istdAmount, double dilutionFactor)
    {
        SeqRowState s = NativeObjects.Get<SeqRowState>(row);
        s.Ints[0] = sampleType;
        s.Ints[1] = barcodeStatus;
        s.Ints[2] = rowNumber;
        s.Ints[3] = revision;
        s.Doubles[0] = injectionVolume;
        s.Doubles[1] = sampleWeight;
        s.Doubles[2] = sampleVolume;
        s.Doubles[3] = istdAmount;
        s.Doubles[4] = dilutionFactor;
    }

    internal static unsafe void CSeqRow_SetText(CSeqRow* row, int field, char* text)
    {
        SeqRowState s = NativeObjects.Get<SeqRowState>(row);
        if (field >= 0 && field < s.Texts.Length)
        {
            s.Texts[field] = NativeObjects.Text(text);
        }
    }
}
