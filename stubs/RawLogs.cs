// Stand-in for the missing native engine: the logs of a raw file's devices (status log, trailer extra,
// tune data, error log) and the file's embedded instrument methods. Each of the three generic logs is
// a CGenericDataHeader (CGenericDataHeader.cs) plus fixed-size records in the native heap, each holding
// the values packed at the header's field offsets; they stay valid until the file is closed.
//
// In the raw-file XML (RawDocument.cs), children of a <Device>:
//   <StatusLog>                                   fields in record order, then the records
//     <Field Label="Vacuum:" Type="DOUBLETYPE" Precision="2" Scientific="1" />
//     <Field Label="Pump:" Type="BOOLEANONOFF" />
//     <Field Label="State:" Type="ASCIIZTYPE" Length="8" />
//     <Record RT="0.5"><Value>1.5e-5</Value><Value>On</Value><Value>Ready</Value></Record>
//     <Record RT="1.5" Data="AAAAAAAA8D8BSWRsZQAAAAA=" />
//   </StatusLog>
//   <TrailerExtra> fields, then one <Record Scan="n"> per scan number (in any order, each scan once)
//   <TuneData> fields, then <Record>s: tune blocks 0, 1, ... in document order
//   <ErrorLog><Error RT="2.1">text</Error> ...</ErrorLog>      only the number of errors is read
// and a child of <RawFile>:
//   <InstrumentMethod>                            the embedded instrument methods, one storage each
//     <Storage Name="LC Pump"> ... </Storage>     (the form of IStorage.cs)
//   </InstrumentMethod>
//
// Field: Label (absent ""); Type, an eGenericDataTypes name of either set (DOUBLETYPE or GDTYPE_DOUBLE) or
// its number (absent: NODATATYPE, a label-only field with no value); Length or Precision, one slot under
// two names (a string's length in characters with the terminating zero, a float's or double's decimals;
// absent 0); Scientific 0/1 (or false/true). A record is either Data, the packed record as base64 of
// exactly the record size, or one <Value> per field in order: char and uchar one character (empty: 0);
// the three boolean kinds 1/0, true/false, yes/no or on/off; numbers in invariant culture; an 8-bit
// (ASCIIZTYPE) or wide (STRINGTYPE) string at most Length - 1 characters (8-bit ones up to U+00FF); a
// label-only field an empty <Value/>. Status records are numbered (log index) in document order; the
// record for a time is the one nearest to it (the earlier on a tie). A device that has one of these
// elements gets the run header's NumStatusLog, NumErrorLog, NumTrailerExtra or NumTuneData set to its
// number of records; without the element that RunHeader attribute stands and there are no records.
// The instrument methods count only when FileInfo's MethodEmbedded is 1; their number is the number of
// storages. Anything that cannot be read makes the whole file invalid (RawDocument.ErrorBadFormat).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// What a log's records are keyed by: nothing (tune data), retention time (status log) or scan
/// number (trailer extra).
/// </summary>
internal enum RecordKey { None, Time, Scan }

/// <summary>
/// One generic log of a device: its element name, the run-header offset of its record count, its
/// header, whether the device has one, and its packed records with the retention time (status log)
/// or scan number (trailer extra) of each.
/// </summary>
internal sealed unsafe class GenericLog
{
    internal readonly string Name;
    internal readonly RecordKey Key;
    internal readonly int CountOffset;
    internal CGenericDataHeader* Header = Module1.CGenericDataHeader_New();
    internal bool Present;
    internal readonly List<IntPtr> Records = new List<IntPtr>();
    internal readonly List<double> Times = new List<double>();
    internal readonly Dictionary<int, int> ScanRecords = new Dictionary<int, int>();

    internal GenericLog(string name, RecordKey key, int countOffset)
    {
        Name = name;
        Key = key;
        CountOffset = countOffset;
    }

    internal int Count
    {
        get { return Records.Count; }
    }

    /// <summary>
    /// Record i, or null when there is none.
    /// </summary>
    internal byte* At(int i)
    {
        return i < 0 || i >= Records.Count ? null : (byte*)Records[i];
    }

    /// <summary>
    /// The status record nearest to the time (the earlier on a tie) and its time, or null.
    /// </summary>
    internal byte* Nearest(double rt, double* found)
    {
        int best = -1;
        double bestDistance = 0.0;
        for (int i = 0; i < Times.Count; i++)
        {
            double distance = Math.Abs(Times[i] - rt);
            if (best < 0 || distance < bestDistance)
            {
                best = i;
                bestDistance = distance;
            }
        }
        if (best >= 0 && found != null)
        {
            *found = Times[best];
        }
        return At(best);
    }

    /// <summary>
    /// The trailer record of the scan, or null.
    /// </summary>
    internal byte* ForScan(int scan)
    {
        int i;
        return ScanRecords.TryGetValue(scan, out i) ? At(i) : null;
    }

    internal void Free()
    {
        foreach (IntPtr r in Records)
        {
            Module1.delete((void*)r);
        }
        Records.Clear();
        Times.Clear();
        ScanRecords.Clear();
        if (Header != null)
        {
            Module1.CGenericDataHeader_Delete(Header);
            Header = null;
        }
    }
}

/// <summary>
/// A device's logs (freed with the device).
/// </summary>
internal sealed unsafe partial class RawDevice
{
    internal readonly GenericLog StatusLog = new GenericLog("StatusLog", RecordKey.Time, 16);
    internal readonly GenericLog TrailerExtra = new GenericLog("TrailerExtra", RecordKey.Scan, 7380);
    internal readonly GenericLog TuneData = new GenericLog("TuneData", RecordKey.None, 7384);

    internal GenericLog[] Logs
    {
        get { return new[] { StatusLog, TrailerExtra, TuneData }; }
    }
}

/// <summary>
/// The file's instrument-method storage (made on first use, freed with the document).
/// </summary>
internal sealed unsafe partial class RawDocument
{
    internal CMethodStg* MethodStorage;

    ~RawDocument()
    {
        // the document is collected only after Destroy untied it from its CRawfile block
        if (MethodStorage != null)
        {
            Module1.CMethodStg_Delete(MethodStorage);
            MethodStorage = null;
        }
    }
}

/// <summary>
/// Reads a device's logs from its element (the form at the top of this file).
/// </summary>
internal static unsafe class RawLogs
{
    private const int ErrorCountOffset = 20;

    /// <summary>
    /// Reads the logs of the device from its element and sets the run header's counts.
    /// </summary>
    internal static void Load(RawDevice d)
    {
        foreach (GenericLog log in d.Logs)
        {
            XElement e = d.Element.Element(log.Name);
            if (e != null)
            {
                Read(log, e);
                SetCount(d, log.CountOffset, log.Count);
            }
        }
        XElement errors = d.Element.Element("ErrorLog");
        if (errors != null)
        {
            SetCount(d, ErrorCountOffset, errors.Elements("Error").Count());
        }
    }

    internal static void SetCount(RawDevice d, int offset, int count)
    {
        *(int*)((byte*)d.Record + offset) = count;
    }

    private static InvalidDataException Invalid(XElement e, string what)
    {
        return new InvalidDataException(e.Name.LocalName + ": " + what);
    }

    private static void Read(GenericLog log, XElement e)
    {
        log.Present = true;
        List<XElement> fields = new List<XElement>(e.Elements("Field"));
        Module1.setNumberFields(log.Header, fields.Count);
        for (int i = 0; i < fields.Count; i++)
        {
            ReadField(Module1.CGenericDataHeader_GetItem(log.Header, i), fields[i]);
        }
        int size = Module1.CGenericDataHeader_GetRecordSize(log.Header);
        if (size < 0)
        {
            throw Invalid(e, "a field is too long");
        }
        foreach (XElement r in e.Elements("Record"))
        {
            byte* record = (byte*)Module1.@new((uint)Math.Max(size, 1));
            log.Records.Add((IntPtr)record);
            XAttribute data = r.Attribute("Data");
            if (data != null)
            {
                if (r.Element("Value") != null)
                {
                    throw Invalid(e, "a record has Data or Values, not both");
                }
                byte[] bytes = Convert.FromBase64String(data.Value);
                if (bytes.Length != size)
                {
                    throw Invalid(e, "a record's Data is " + bytes.Length + " bytes, the fields take " + size);
                }
                for (int k = 0; k < size; k++)
                {
                    record[k] = bytes[k];
                }
            }
            else
            {
                List<XElement> values = new List<XElement>(r.Elements("Value"));
                if (values.Count != fields.Count)
                {
                    throw Invalid(e, "a record has " + values.Count + " values for " + fields.Count + " fields");
                }
                for (int i = 0; i < values.Count; i++)
                {
                    WriteValue(Module1.CGenericDataHeader_GetItem(log.Header, i), record + Module1.CGenericDataHeader_GetFieldOffset(log.Header, i), values[i].Value);
                }
            }
            if (log.Key == RecordKey.Time)
            {
                if (r.Attribute("RT") == null)
                {
                    throw Invalid(e, "a status record needs its RT");
                }
                log.Times.Add(XmlValues.Double(r, "RT", 0.0));
            }
            else if (log.Key == RecordKey.Scan)
            {
                if (r.Attribute("Scan") == null)
                {
                    throw Invalid(e, "a trailer record needs its Scan");
                }
                int scan = XmlValues.Int(r, "Scan", 0);
                if (log.ScanRecords.ContainsKey(scan))
                {
                    throw Invalid(e, "scan " + scan + " has two records");
                }
                log.ScanRecords.Add(scan, log.Records.Count - 1);
            }
        }
    }

    private static void ReadField(CGenericDataItem* item, XElement f)
    {
        Module1.CGenericDataItem_SetLabel(item, NativeObjects.Chars(XmlValues.Text(f, "Label")));
        eGenericDataTypes type = eGenericDataTypes.NODATATYPE;
        string typeName = (string)f.Attribute("Type");
        if (typeName != null && (!Enum.TryParse(typeName.Trim(), false, out type) || !Enum.IsDefined(typeof(eGenericDataTypes), type)))
        {
            throw Invalid(f, "unknown Type " + typeName);
        }
        XAttribute length = f.Attribute("Length");
        XAttribute precision = f.Attribute("Precision");
        if (length != null && precision != null)
        {
            throw Invalid(f, "Length and Precision are one value: give one");
        }
        XAttribute slot = length ?? precision;
        Module1.CGenericDataItem_SetDataType(item, type);
        Module1.CGenericDataItem_SetPrecision(item, slot == null ? 0u : uint.Parse(slot.Value.Trim(), NumberStyles.None, CultureInfo.InvariantCulture));
        Module1.setFloatDataIsSci(item, XmlValues.Bool(f, "Scientific") ? 1 : 0);
    }

    private static bool ParseBool(string text)
    {
        switch (text.Trim().ToLowerInvariant())
        {
            case "1":
            case "true":
            case "yes":
            case "on":
                return true;
            case "0":
            case "false":
            case "no":
            case "off":
                return false;
        }
        throw new FormatException("not a boolean: " + text);
    }

    /// <summary>
    /// Stores the value text of a field at p (the record is zeroed beforehand).
    /// </summary>
    private static void WriteValue(CGenericDataItem* item, byte* p, string text)
    {
        CultureInfo c = CultureInfo.InvariantCulture;
        switch (Module1.getDataType(item))
        {
            case eGenericDataTypes.NODATATYPE:
                if (text.Length != 0)
                {
                    throw new FormatException("a label-only field has no value");
                }
                break;
            case eGenericDataTypes.CHARTYPE:
            case eGenericDataTypes.ASCIICHARTYPE:
                if (text.Length > 1 || (text.Length == 1 && text[0] > '\u00FF'))
                {
                    throw new FormatException("not one 8-bit character: " + text);
                }
                *p = text.Length == 0 ? (byte)0 : (byte)text[0];
                break;
            case eGenericDataTypes.BOOLEANTRUEFALSE:
            case eGenericDataTypes.BOOLEANYESNO:
            case eGenericDataTypes.BOOLEANONOFF:
                *p = ParseBool(text) ? (byte)1 : (byte)0;
                break;
            case eGenericDataTypes.SHORTTYPE:
                *(short*)p = short.Parse(text.Trim(), NumberStyles.Integer, c);
                break;
            case eGenericDataTypes.USHORTTYPE:
                *(ushort*)p = ushort.Parse(text.Trim(), NumberStyles.Integer, c);
                break;
            case eGenericDataTypes.INTTYPE:
                *(int*)p = int.Parse(text.Trim(), NumberStyles.Integer, c);
                break;
            case eGenericDataTypes.UINTTYPE:
                *(uint*)p = uint.Parse(text.Trim(), NumberStyles.Integer, c);
                break;
            case eGenericDataTypes.FLOATTYPE:
                *(float*)p = float.Parse(text.Trim(), NumberStyles.Float, c);
                break;
            case eGenericDataTypes.DOUBLETYPE:
                *(double*)p = double.Parse(text.Trim(), NumberStyles.Float, c);
                break;
            case eGenericDataTypes.ASCIIZTYPE:
            case eGenericDataTypes.STRINGTYPE:
                {
                    int room = Module1.getDataPrecision(item) - 1;
                    if (text.Length > Math.Max(room, 0))
                    {
                        throw new FormatException("the text is longer than " + Math.Max(room, 0) + " characters: " + text);
                    }
                    bool wide = Module1.getDataType(item) == eGenericDataTypes.STRINGTYPE;
                    for (int i = 0; i < text.Length; i++)
                    {
                        if (wide)
                        {
                            ((char*)p)[i] = text[i];
                        }
                        else if (text[i] > '\u00FF')
                        {
                            throw new FormatException("an 8-bit text holds characters up to U+00FF: " + text);
                        }
                        else
                        {
                            p[i] = (byte)text[i];
                        }
                    }
                    break;
                }
        }
    }
}

/// <summary>
/// The file's embedded instrument methods: the method container of a file is its CRawfile block; its
/// method storage is the document's <InstrumentMethod> element.
/// </summary>
internal static unsafe class RawMethods
{
    internal const string ElementName = "InstrumentMethod";

    /// <summary>
    /// The method storage of the file whose container this is, or null when the file has no
    /// instrument-method element.
    /// </summary>
    internal static CMethodStg* Storage(CMethodContainer* container)
    {
        RawDocument doc = Module1.Raw((CRawfile*)container);
        XElement methods = doc == null || doc.Root == null ? null : doc.Root.Element(ElementName);
        if (methods == null)
        {
            return null;
        }
        if (doc.MethodStorage == null)
        {
            doc.MethodStorage = Module1.CMethodStg_FromXml(methods);
        }
        return doc.MethodStorage;
    }

    /// <summary>
    /// Copies the source's embedded methods onto the target, which must be open for writing, and
    /// marks them embedded there. 1 on success; 0 when a file is missing, the target is read-only or
    /// the source has no embedded methods.
    /// </summary>
    internal static int Copy(CRawfile* target, CRawfile* source)
    {
        RawDocument to = Module1.Raw(target);
        RawDocument from = Module1.Raw(source);
        if (to == null || from == null || to.Root == null || from.Root == null || from.FileInfo == null || to.FileInfo == null)
        {
            return 0;
        }
        if (to.OpenFlag == (int)ThermoFisher.Foundation.IO.OpenFlag.ReadOnly)
        {
            return 0;
        }
        XElement methods = from.Root.Element(ElementName);
        if (methods == null || Module1.isInstrumentMethodEmbedded(from.FileInfo) == 0)
        {
            return 0;
        }
        if (to != from)
        {
            XElement copy = to.Root.Element(ElementName);
            if (copy == null)
            {
                copy = new XElement(ElementName);
                to.Root.Add(copy);
            }
            // in place, so that a method storage already handed out sees the copy
            copy.ReplaceAll(methods.Attributes(), methods.Nodes());
        }
        Module1.setInstrumentMethodEmbedded(to.FileInfo, 1);
        return 1;
    }
}
