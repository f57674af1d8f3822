// Stand-in for the missing native engine: the run-header record of a device, laid out as in a
// 32-bit process (7576 bytes). RUNHEADERINFO and Module1 read it by offset; RawFile reads the
// named fields below. RunHeaderFields reads the record from the raw file's <RunHeader> element:
// every field is an attribute named as the RUNHEADERINFO property (absent = 0 or ""):
//   <RunHeader FirstSpectrum="1" LastSpectrum="20" LowMass="50" HighMass="1000"
//              StartTime="0.01" EndTime="5" MassResolution="0.5" ExpectedRunTime="5"
//              FilterMassPrecision="2" Operator="..." Flags="0 0 0 0 0 0 0 0" ... />
// Numbers in invariant culture; Flags is eight byte values separated by blanks; a text longer than
// its field (capacity - 1 characters) makes the file invalid. The device type (+7464) and device
// index (+7468) are not attributes: they come from the <Device> that holds the run header.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 7576)]
public struct runheader
{
    [FieldOffset(8)]
    public int FirstSpectrum;

    [FieldOffset(12)]
    public int LastSpectrum;

    [FieldOffset(56)]
    public double MassRangeMin;

    [FieldOffset(64)]
    public double MassRangeMax;

    [FieldOffset(72)]
    public double TimeRangeMin;

    [FieldOffset(80)]
    public double TimeRangeMax;

    [FieldOffset(7384)]
    public int NumberOfTuneData;
}

/// <summary>
/// The named fields of the run-header record (offsets as RUNHEADERINFO reads them) and their XML.
/// </summary>
internal static class RunHeaderFields
{
    internal const uint Size = 7576u;
    internal const int DeviceTypeOffset = 7464;
    internal const int DeviceIndexOffset = 7468;

    private enum Kind { Int16, Int32, Int64, Double, Text, Bytes8 }

    private struct Field
    {
        internal string Name;
        internal int Offset;
        internal Kind Kind;
        internal int Capacity;

        internal Field(string name, int offset, Kind kind, int capacity = 0)
        {
            Name = name;
            Offset = offset;
            Kind = kind;
            Capacity = capacity;
        }
    }

    private static readonly Field[] Fields = BuildFields();

    private static Field[] BuildFields()
    {
        var f = new System.Collections.Generic.List<Field>
        {
            new Field("Revision", 0, Kind.Int16),
            new Field("DataSetID", 4, Kind.Int32),
            new Field("FirstSpectrum", 8, Kind.Int32),
            new Field("LastSpectrum", 12, Kind.Int32),
            new Field("NumStatusLog", 16, Kind.Int32),
            new Field("NumErrorLog", 20, Kind.Int32),
            new Field("FileFlag", 24, Kind.Int32),
            new Field("MaxPacket", 44, Kind.Int16),
            new Field("MaxIntegIntensity", 48, Kind.Double),
            new Field("LowMass", 56, Kind.Double),
            new Field("HighMass", 64, Kind.Double),
            new Field("StartTime", 72, Kind.Double),
            new Field("EndTime", 80, Kind.Double),
            new Field("MaxIntensity", 88, Kind.Int32),
            new Field("InstrumentID", 92, Kind.Int32),
            new Field("Inlet", 96, Kind.Int16),
            new Field("ErrorFlag", 98, Kind.Int16),
            new Field("SampleVolume", 104, Kind.Double),
            new Field("SampleAmount", 112, Kind.Double),
            new Field("VialNumber", 120, Kind.Int16),
            new Field("InjVolume", 128, Kind.Double),
            new Field("Flags", 136, Kind.Bytes8),
            new Field("AcqFile", 144, Kind.Text, 34),
            new Field("InstDesc", 212, Kind.Text, 10),
            new Field("AcqDate", 232, Kind.Text, 20),
            new Field("Operator", 272, Kind.Text, 40),
            new Field("Comment1", 352, Kind.Text, 40),
            new Field("Comment2", 432, Kind.Text, 64),
            new Field("SampleVolUnits", 560, Kind.Text, 4),
            new Field("SampleAmountUnits", 568, Kind.Text, 4),
            new Field("InjAmountUnits", 576, Kind.Text, 4),
            new Field("InAcquisition", 584, Kind.Int32),
            new Field("ScanEventsFile", 592, Kind.Text, 260),
            new Field("TuneDataFile", 1112, Kind.Text, 260),
            new Field("DataPktFile", 1632, Kind.Text, 260),
            new Field("SpectrumFile", 2152, Kind.Text, 260),
            new Field("StatusLogFile", 2672, Kind.Text, 260),
            new Field("ErrorLogFile", 3192, Kind.Text, 260),
            new Field("MassResolution", 3712, Kind.Double),
            new Field("ExpectedRunTime", 3720, Kind.Double),
            new Field("InstIDFile", 3728, Kind.Text, 260),
            new Field("InstScanEventsFile", 4248, Kind.Text, 260),
            new Field("TrailerScanEventsFile", 4768, Kind.Text, 260),
            new Field("TrailerHeaderFile", 5288, Kind.Text, 260),
            new Field("TrailerExtraFile", 5808, Kind.Text, 260),
            new Field("StatusLogHeaderFile", 6328, Kind.Text, 260),
            new Field("TuneDataHeaderFile", 6848, Kind.Text, 260),
            new Field("NumTrailerScanEvents", 7376, Kind.Int32),
            new Field("NumTrailerExtra", 7380, Kind.Int32),
            new Field("NumTuneData", 7384, Kind.Int32),
            new Field("ToleranceUnit", 7400, Kind.Int32),
            new Field("FilterMassPrecision", 7404, Kind.Int32),
            new Field("SpectPos", 7408, Kind.Int64),
            new Field("PacketPos", 7416, Kind.Int64),
            new Field("StatusLogPos", 7424, Kind.Int64),
            new Field("ErrorLogPos", 7432, Kind.Int64),
            new Field("RunHeaderPos", 7440, Kind.Int64),
            new Field("TrailerScanEventsPos", 7448, Kind.Int64),
            new Field("TrailerExtraPos", 7456, Kind.Int64),
            new Field("Offset", 7472, Kind.Int64),
            new Field("InstrumentType", 7572, Kind.Int32),
        };
        for (int k = 0; k < 6; k++)
        {
            f.Add(new Field("Extra" + k + "Pos", 7480 + 16 * k, Kind.Int64));
            f.Add(new Field("Extra" + k + "Count", 7488 + 16 * k, Kind.Int32));
        }
        return f.ToArray();
    }

    /// <summary>
    /// A new zeroed record in the native heap.
    /// </summary>
    internal static unsafe runheader* New()
    {
        return (runheader*)Module1.@new(Size);
    }

    /// <summary>
    /// Fills the record from the attributes of the element (a null element leaves it as it is).
    /// </summary>
    internal static unsafe void Read(XElement e, runheader* record)
    {
        if (e == null)
        {
            return;
        }
        byte* b = (byte*)record;
        foreach (Field f in Fields)
        {
            XAttribute a = e.Attribute(f.Name);
            if (a == null)
            {
                continue;
            }
            string v = a.Value;
            switch (f.Kind)
            {
                case Kind.Int16:
                    *(short*)(b + f.Offset) = short.Parse(v.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
                    break;
                case Kind.Int32:
                    *(int*)(b + f.Offset) = int.Parse(v.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
                    break;
                case Kind.Int64:
                    *(long*)(b + f.Offset) = long.Parse(v.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
                    break;
                case Kind.Double:
                    *(double*)(b + f.Offset) = double.Parse(v.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                    break;
                case Kind.Bytes8:
                    string[] parts = v.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length > 8)
                    {
                        throw new InvalidDataException("RunHeader Flags holds at most 8 bytes");
                    }
                    for (int i = 0; i < parts.Length; i++)
                    {
                        b[f.Offset + i] = byte.Parse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture);
                    }
                    break;
                case Kind.Text:
                    if (v.Length > f.Capacity - 1)
                    {
                        throw new InvalidDataException("RunHeader " + f.Name + " is longer than " + (f.Capacity - 1) + " characters");
                    }
                    char* c = (char*)(b + f.Offset);
                    for (int i = 0; i < v.Length; i++)
                    {
                        c[i] = v[i];
                    }
                    c[v.Length] = '\0';
                    break;
            }
        }
    }

    /// <summary>
    /// The record as a RunHeader element (every field; the device type and index are left out).
    /// </summary>
    internal static unsafe XElement ToXml(runheader* record)
    {
        XElement e = new XElement("RunHeader");
        byte* b = (byte*)record;
        foreach (Field f in Fields)
        {
            string v;
            switch (f.Kind)
            {
                case Kind.Int16:
                    v = XmlValues.Num(*(short*)(b + f.Offset));
                    break;
                case Kind.Int32:
                    v = XmlValues.Num(*(int*)(b + f.Offset));
                    break;
                case Kind.Int64:
                    v = XmlValues.Num(*(long*)(b + f.Offset));
                    break;
                case Kind.Double:
                    v = XmlValues.Num(*(double*)(b + f.Offset));
                    break;
                case Kind.Bytes8:
                    string[] parts = new string[8];
                    for (int i = 0; i < 8; i++)
                    {
                        parts[i] = XmlValues.Num(b[f.Offset + i]);
                    }
                    v = string.Join(" ", parts);
                    break;
                default:
                    char* c = (char*)(b + f.Offset);
                    int n = 0;
                    while (n < f.Capacity && c[n] != '\0')
                    {
                        n++;
                    }
                    v = new string(c, 0, n);
                    break;
            }
            e.SetAttributeValue(f.Name, v);
        }
        return e;
    }
}
