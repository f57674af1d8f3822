// Stand-in for the missing native engine: scan events, scan-event tables and filters, and the rule
// that decides whether a scan event passes a filter. A native CScanEvent, CFilter, CMSScanEvents and
// CArrMSScanEvents is a small block whose first int is an id of an EventRecord, FilterRecord,
// RawEventTable or EventSegment (NativeObjects.cs).
//
// The scan-event table of a device is read from the <ScanEvents> child of its <Device> (RawDocument.cs)
// when the file is opened. A scan's Event and Segment (RawScans.cs) name its event: event number Event
// (0-based) of segment number Segment (0-based) of this table.
//
//   <Device Type="MS">
//     <ScanEvents>
//       <Segment>                                  segments in order, events in order
//         <Event MassAnalyzer="FTMS" Polarity="Positive" ScanData="Profile" IonizationMode="ElectroSpray"
//                ScanMode="Full" MSOrder="Ms2" Dependent="On" AccurateMass="Internal" ...>
//           <Precursor Mass="445.12" Activation="CollisionInducedDissociation" Energy="35"
//                      EnergyValid="Valid" MultipleActivation="0" IsolationWidth="2"
//                      RangeValid="1" FirstMass="440" LastMass="450" />    precursors in order
//           <MassRange Low="100" High="1000" />                           scan mass ranges
//           <SourceFragmentationValue Value="35" />                       source fragmentation values
//           <SourceFragmentationMassRange Low="100" High="500" />
//           <MassCalibrator Value="1.5e-7" />
//         </Event>
//       </Segment>
//     </ScanEvents>
//   </Device>
//
// Event attributes are the ScanEvent property names: Valid, Custom (0/1), AccurateMass (Internal,
// External, Off), ScanTypeIndex, Name, MassAnalyzer, Polarity, ScanData, IonizationMode, ScanMode,
// MSOrder, SectorScan, FieldFreeRegion, Dependent, Wideband, Corona, TurboScan, Lock, Ultra, Enhanced,
// PhotoIonization, Detector, DetectorValue, ElectronCaptureDissociation(Value),
// MultiplePhotonDissociation(Value), PulsedQDissociation(Value), ElectronTransferDissociation(Value),
// HigherEnergyCiD(Value), SourceFragmentation, SourceFragmentationType, SfMultiplex, SfParam_A,
// SfParam_B, SfParam_F, SfParam_R, SfParam_V, and Number (the event number recorded by
// MsScanEvents.Insert). A setting is a member name of its enum (ScanEventEnums.cs) or its number.
// An absent attribute has the value of a new ScanEvent (Any for a setting, 0 for a number, empty
// name), except Valid (absent: 1), AccurateMass (absent: Off) and Number (absent: none recorded).
// Precursor: EnergyValid is Valid or Any (absent: Valid), Activation an ActivationType (absent: CID),
// MultipleActivation 0/1; RangeValid 0/1, absent when not stated.
//
// The match rule (RawEvents.Matches): every setting of the filter that is not Any must equal the
// event's (MS orders of 100 and above count as 100); AccurateMass On takes Internal or External;
// Detector Valid also needs the detector value; ScanTypeIndex -1 takes every index; the filter's
// source fragmentation values flagged Energy must match the event's values of the same index; the
// filter's precursor entries must match the event's first entries one by one (mass within the mass
// tolerance, same multiple-activation flag, activation unless Any, energy unless Any, first and
// last mass when the filter's range is valid); the filter's mass ranges, when it has any, must be
// the event's ranges (same count, ends within the mass tolerance). The mass tolerance is half a unit
// in the last decimal place of the filter's MassPrecision, or of the file's FilterMassPrecision when
// the filter's is -1, or 0.5 when neither is set. Energies and other values match within 0.005.
// Activation values (ECD value ...), compensation voltages, meta filters, name and locale are not
// compared. A scan whose event is not in the table passes no filter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using static XmlValues;
using ThermoFisher.Foundation.IO;

/// <summary>
/// One precursor entry of an event or a filter. EnergyValidEx packs the energy flag (bit 0), the
/// activation (bits 1-8) and multiple activation (4096), as ScanFilter does.
/// </summary>
internal sealed class PrecursorRecord
{
    internal double Mass;
    internal double Energy;
    internal uint EnergyValidEx;
    internal double IsolationWidth;
    /// <summary>
    /// 1 valid, 0 not valid, -1 not stated.
    /// </summary>
    internal int RangeValidity = -1;
    internal double FirstMass;
    internal double LastMass;

    internal EnergyType EnergyValid
    {
        get { return (EnergyType)(EnergyValidEx & 1); }
    }

    internal ActivationType Activation
    {
        get { return (ActivationType)((EnergyValidEx >> 1) & 0xFF); }
    }

    internal bool MultipleActivation
    {
        get { return (EnergyValidEx & 0xFFFFF000u) != 0; }
    }

    internal PrecursorRecord Copy()
    {
        return (PrecursorRecord)MemberwiseClone();
    }
}

/// <summary>
/// What a scan event and a filter share: the settings (enum values as ints), the values that go
/// with them, the precursors, the scan mass ranges and the source fragmentation values.
/// </summary>
internal abstract class EventFields
{
    // indexes into Settings, in the order of the Get/Set natives
    internal const int MassAnalyzer = 0, Polarity = 1, ScanData = 2, IonizationMode = 3, ScanMode = 4, MSOrder = 5, SectorScan = 6, FieldFreeRegion = 7;
    internal const int Dependent = 8, Wideband = 9, Corona = 10, TurboScan = 11, Lock = 12, Ultra = 13, Enhanced = 14, PhotoIonization = 15, Detector = 16;
    internal const int ECD = 17, MPD = 18, PQD = 19, ETD = 20, HCD = 21;
    internal const int SfOption = 22, SfType = 23, SfMultiplex = 24, SfParamA = 25;
    internal const int AccurateMass = 30, ScanTypeIndex = 31, Valid = 32, Custom = 33;
    internal const int SettingCount = 34;
    // indexes into Values
    internal const int DetectorValue = 0, ECDValue = 1;

    /// <summary>
    /// XML attribute name, enum type (null: a plain number) and the value of a new ScanEvent.
    /// </summary>
    internal static readonly string[] SettingNames =
    {
        "MassAnalyzer", "Polarity", "ScanData", "IonizationMode", "ScanMode", "MSOrder", "SectorScan", "FieldFreeRegion",
        "Dependent", "Wideband", "Corona", "TurboScan", "Lock", "Ultra", "Enhanced", "PhotoIonization", "Detector",
        "ElectronCaptureDissociation", "MultiplePhotonDissociation", "PulsedQDissociation", "ElectronTransferDissociation", "HigherEnergyCiD",
        "SourceFragmentation", "SourceFragmentationType", "SfMultiplex", "SfParam_A", "SfParam_B", "SfParam_F", "SfParam_R", "SfParam_V",
        "AccurateMass", "ScanTypeIndex", "Valid", "Custom",
    };

    internal static readonly Type[] SettingTypes =
    {
        typeof(MassAnalyzerType), typeof(PolarityType), typeof(ScanDataType), typeof(IonizationModeType), typeof(ScanModeType), typeof(MSOrderType), typeof(SectorScanType), typeof(FieldFreeRegionType),
        typeof(DependencyType), typeof(WidebandType), typeof(CoronaType), typeof(TurboScanType), typeof(LockType), typeof(UltraType), typeof(EnhancedType), typeof(PhotoIonizationType), typeof(DetectorType),
        typeof(ElectronCaptureDissociationType), typeof(MultiplePhotonDissociationType), typeof(PulsedQDissociationType), typeof(ElectronTransferDissociationType), typeof(HigherEnergyCiDType),
        typeof(SourceFragmentationOption), typeof(SourceFragmentationValueType), typeof(SfMultiplexType), typeof(SfParamType), typeof(SfParamType), typeof(SfParamType), typeof(SfParamType), typeof(SfParamType),
        typeof(ScanEvent.EventAccurateMass), null, null, null,
    };

    internal static readonly string[] ValueNames =
    {
        "DetectorValue", "ElectronCaptureDissociationValue", "MultiplePhotonDissociationValue", "PulsedQDissociationValue", "ElectronTransferDissociationValue", "HigherEnergyCiDValue",
    };

    internal readonly int[] Settings = new int[SettingCount];
    internal readonly double[] Values = new double[6];
    internal string Name = string.Empty;
    internal List<PrecursorRecord> Precursors = new List<PrecursorRecord>();
    internal List<Range> MassRanges = new List<Range>();
    internal double[] SfValues = new double[0];

    /// <summary>
    /// The Any member of each enum setting, the value a new ScanEvent or ScanFilter has.
    /// </summary>
    protected void SetAny()
    {
        for (int i = 0; i < SettingCount; i++)
        {
            if (SettingTypes[i] != null && i != AccurateMass)
            {
                Settings[i] = (int)Enum.Parse(SettingTypes[i], "Any");
            }
        }
    }

    protected void CopyFieldsTo(EventFields copy)
    {
        Array.Copy(Settings, copy.Settings, SettingCount);
        Array.Copy(Values, copy.Values, Values.Length);
        copy.Name = Name;
        copy.Precursors = Precursors.ConvertAll(p => p.Copy());
        copy.MassRanges = new List<Range>(MassRanges);
        copy.SfValues = (double[])SfValues.Clone();
    }

    internal static unsafe List<Range> Ranges(int count, double* lows, double* highs)
    {
        List<Range> list = new List<Range>();
        for (int i = 0; i < count; i++)
        {
            list.Add(new Range(lows[i], highs[i]));
        }
        return list;
    }

    internal static unsafe void WriteRanges(List<Range> ranges, double* lows, double* highs)
    {
        for (int i = 0; i < ranges.Count; i++)
        {
            lows[i] = ranges[i].Low;
            highs[i] = ranges[i].High;
        }
    }

    internal static unsafe double[] Doubles(int count, double* values)
    {
        double[] a = new double[Math.Max(count, 0)];
        for (int i = 0; i < a.Length; i++)
        {
            a[i] = values[i];
        }
        return a;
    }
}

/// <summary>
/// The state of a native CScanEvent.
/// </summary>
internal sealed class EventRecord : EventFields
{
    internal double[] Calibrators = new double[0];
    internal List<Range> SfMassRanges = new List<Range>();
    /// <summary>
    /// The event number MsScanEvents.Insert recorded in the event, or -1.
    /// </summary>
    internal int Number = -1;

    internal EventRecord()
    {
        SetAny();
        Settings[Valid] = 1;
        Settings[AccurateMass] = (int)ScanEvent.EventAccurateMass.Off;
    }

    internal EventRecord Copy()
    {
        EventRecord copy = new EventRecord();
        CopyFieldsTo(copy);
        copy.Calibrators = (double[])Calibrators.Clone();
        copy.SfMassRanges = new List<Range>(SfMassRanges);
        copy.Number = Number;
        return copy;
    }

    private static readonly EventRecord Defaults = new EventRecord();

    private static string SettingText(int index, int value)
    {
        Type t = SettingTypes[index];
        return t != null && Enum.IsDefined(t, value) ? Enum.GetName(t, value) : Num(value);
    }

    private static int ParseSetting(Type t, string text)
    {
        text = text.Trim();
        int n;
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
        {
            return n;
        }
        if (t == null)
        {
            throw new FormatException("not a number: " + text);
        }
        return (int)Enum.Parse(t, text, true);
    }

    private static List<Range> ReadRanges(XElement e, string name)
    {
        return e.Elements(name).Select(m => new Range(XmlValues.Double(m, "Low", 0.0), XmlValues.Double(m, "High", 0.0))).ToList();
    }

    private static double[] ReadValues(XElement e, string name)
    {
        return e.Elements(name).Select(v => XmlValues.Double(v, "Value", 0.0)).ToArray();
    }

    private static void AddRanges(XElement e, string name, List<Range> ranges)
    {
        e.Add(ranges.Select(m => new XElement(name, new XAttribute("Low", Num(m.Low)), new XAttribute("High", Num(m.High)))));
    }

    private static void AddValues(XElement e, string name, double[] values)
    {
        e.Add(values.Select(v => new XElement(name, new XAttribute("Value", Num(v)))));
    }

    /// <summary>
    /// An event read from its &lt;Event&gt; element (the form at the top of this file).
    /// </summary>
    internal static EventRecord FromXml(XElement e)
    {
        EventRecord r = new EventRecord();
        for (int i = 0; i < SettingCount; i++)
        {
            XAttribute a = e.Attribute(SettingNames[i]);
            if (a != null)
            {
                r.Settings[i] = i == Valid || i == Custom ? (XmlValues.Bool(e, SettingNames[i]) ? 1 : 0) : ParseSetting(SettingTypes[i], a.Value);
            }
        }
        for (int i = 0; i < ValueNames.Length; i++)
        {
            r.Values[i] = XmlValues.Double(e, ValueNames[i], 0.0);
        }
        r.Name = XmlValues.Text(e, "Name");
        r.Number = XmlValues.Int(e, "Number", -1);
        foreach (XElement p in e.Elements("Precursor"))
        {
            PrecursorRecord q = new PrecursorRecord();
            q.Mass = XmlValues.Double(p, "Mass", 0.0);
            q.Energy = XmlValues.Double(p, "Energy", 0.0);
            int energyValid = p.Attribute("EnergyValid") == null ? 0 : ParseSetting(typeof(EnergyType), (string)p.Attribute("EnergyValid"));
            int activation = p.Attribute("Activation") == null ? 0 : ParseSetting(typeof(ActivationType), (string)p.Attribute("Activation"));
            if (activation < 0 || activation > 255 || (energyValid & ~1) != 0)
            {
                throw new FormatException("a precursor's activation or energy flag is out of range");
            }
            q.EnergyValidEx = (uint)((XmlValues.Bool(p, "MultipleActivation") ? 4096 : 0) | (activation << 1) | energyValid);
            q.IsolationWidth = XmlValues.Double(p, "IsolationWidth", 0.0);
            q.RangeValidity = p.Attribute("RangeValid") == null ? -1 : (XmlValues.Bool(p, "RangeValid") ? 1 : 0);
            q.FirstMass = XmlValues.Double(p, "FirstMass", 0.0);
            q.LastMass = XmlValues.Double(p, "LastMass", 0.0);
            r.Precursors.Add(q);
        }
        r.MassRanges = ReadRanges(e, "MassRange");
        r.SfValues = ReadValues(e, "SourceFragmentationValue");
        r.SfMassRanges = ReadRanges(e, "SourceFragmentationMassRange");
        r.Calibrators = ReadValues(e, "MassCalibrator");
        return r;
    }

    /// <summary>
    /// The event as an &lt;Event&gt; element; attributes that have their absent value are left out.
    /// </summary>
    internal XElement ToXml()
    {
        XElement e = new XElement("Event");
        for (int i = 0; i < SettingCount; i++)
        {
            if (Settings[i] != Defaults.Settings[i])
            {
                e.Add(new XAttribute(SettingNames[i], SettingText(i, Settings[i])));
            }
        }
        for (int i = 0; i < ValueNames.Length; i++)
        {
            if (Values[i] != 0.0)
            {
                e.Add(new XAttribute(ValueNames[i], Num(Values[i])));
            }
        }
        if (!string.IsNullOrEmpty(Name))
        {
            e.Add(new XAttribute("Name", Name));
        }
        if (Number >= 0)
        {
            e.Add(new XAttribute("Number", Num(Number)));
        }
        foreach (PrecursorRecord q in Precursors)
        {
            XElement p = new XElement("Precursor",
                new XAttribute("Mass", Num(q.Mass)),
                new XAttribute("Activation", Enum.IsDefined(typeof(ActivationType), q.Activation) ? q.Activation.ToString() : Num((int)q.Activation)),
                new XAttribute("Energy", Num(q.Energy)),
                new XAttribute("EnergyValid", q.EnergyValid.ToString()),
                new XAttribute("MultipleActivation", q.MultipleActivation ? "1" : "0"),
                new XAttribute("IsolationWidth", Num(q.IsolationWidth)));
            if (q.RangeValidity >= 0)
            {
                p.Add(new XAttribute("RangeValid", Num(q.RangeValidity)));
            }
            p.Add(new XAttribute("FirstMass", Num(q.FirstMass)), new XAttribute("LastMass", Num(q.LastMass)));
            e.Add(p);
        }
        AddRanges(e, "MassRange", MassRanges);
        AddValues(e, "SourceFragmentationValue", SfValues);
        AddRanges(e, "SourceFragmentationMassRange", SfMassRanges);
        AddValues(e, "MassCalibrator", Calibrators);
        return e;
    }
}

/// <summary>
/// The state of a native CFilter: what ScanFilter.ToCFilter writes into it that the match rule uses.
/// </summary>
internal sealed class FilterRecord : EventFields
{
    internal int MassPrecision = -1;
    /// <summary>
    /// Per source fragmentation value: 0 compared (Energy), 1 not compared (Any).
    /// </summary>
    internal int[] SfValid = new int[0];

    internal FilterRecord()
    {
        SetAny();
        Settings[AccurateMass] = (int)ScanFilter.FilterAccurateMass.Any;
        Settings[ScanTypeIndex] = -1;
    }
}

/// <summary>
/// One segment of a scan-event table (the state of a native CArrMSScanEvents).
/// </summary>
internal sealed class EventSegment
{
    internal readonly List<EventRecord> Events = new List<EventRecord>();
    internal unsafe CArrMSScanEvents* Block;
    /// <summary>
    /// The table that handed out Block (it owns the blocks of the segment's events).
    /// </summary>
    internal RawEventTable Table;
}

/// <summary>
/// A scan-event table: segments of events (the state of a native CMSScanEvents). A device's table is
/// read from its &lt;ScanEvents&gt; element and written back by ToXml. The native blocks handed out for
/// segments and events stay valid until the table is freed, even when the table changes.
/// </summary>
internal sealed unsafe class RawEventTable
{
    internal readonly List<EventSegment> Segments = new List<EventSegment>();
    internal CMSScanEvents* Block;
    private readonly Dictionary<EventRecord, IntPtr> eventBlocks = new Dictionary<EventRecord, IntPtr>();
    private readonly List<IntPtr> blocks = new List<IntPtr>();

    /// <summary>
    /// The table of a native block, or null.
    /// </summary>
    internal static RawEventTable Of(CMSScanEvents* block)
    {
        return NativeObjects.Get<RawEventTable>(block);
    }

    internal int SegmentCount
    {
        get { return Segments.Count; }
        set
        {
            if (value < 0)
            {
                return;
            }
            while (Segments.Count > value)
            {
                Segments.RemoveAt(Segments.Count - 1);
            }
            while (Segments.Count < value)
            {
                Segments.Add(new EventSegment());
            }
        }
    }

    internal int EventCount
    {
        get
        {
            int n = 0;
            foreach (EventSegment s in Segments)
            {
                n += s.Events.Count;
            }
            return n;
        }
    }

    /// <summary>
    /// Event number eventNumber of the segment, or null.
    /// </summary>
    internal EventRecord Event(int segment, int eventNumber)
    {
        if (segment < 0 || segment >= Segments.Count || eventNumber < 0 || eventNumber >= Segments[segment].Events.Count)
        {
            return null;
        }
        return Segments[segment].Events[eventNumber];
    }

    /// <summary>
    /// The event at a position counted over all segments in order, or null.
    /// </summary>
    internal EventRecord EventAt(int index)
    {
        if (index < 0)
        {
            return null;
        }
        foreach (EventSegment s in Segments)
        {
            if (index < s.Events.Count)
            {
                return s.Events[index];
            }
            index -= s.Events.Count;
        }
        return null;
    }

    /// <summary>
    /// Appends a copy of the event to the segment (segments up to it are added when missing) and
    /// returns its event number in that segment.
    /// </summary>
    internal int Add(int segment, EventRecord e)
    {
        if (segment < 0)
        {
            throw new ArgumentOutOfRangeException("segment");
        }
        if (SegmentCount <= segment)
        {
            SegmentCount = segment + 1;
        }
        Segments[segment].Events.Add(e.Copy());
        return Segments[segment].Events.Count - 1;
    }

    /// <summary>
    /// MsScanEvents.Insert: a copy of the event replaces the event at a position counted over all
    /// segments; a position at or past the end appends it to the last segment (segment 0 is added
    /// when there is none). A negative position is ignored. recordNumber also writes the position
    /// into the stored event.
    /// </summary>
    internal void Put(EventRecord e, int index, bool recordNumber)
    {
        if (index < 0 || e == null)
        {
            return;
        }
        EventRecord copy = e.Copy();
        if (recordNumber)
        {
            copy.Number = index;
        }
        foreach (EventSegment s in Segments)
        {
            if (index < s.Events.Count)
            {
                s.Events[index] = copy;
                return;
            }
            index -= s.Events.Count;
        }
        if (Segments.Count == 0)
        {
            SegmentCount = 1;
        }
        Segments[Segments.Count - 1].Events.Add(copy);
    }

    /// <summary>
    /// Makes this table a copy of the other (every event copied).
    /// </summary>
    internal void CopyFrom(RawEventTable other)
    {
        List<EventSegment> copy = new List<EventSegment>();
        foreach (EventSegment s in other.Segments)
        {
            EventSegment c = new EventSegment();
            foreach (EventRecord e in s.Events)
            {
                c.Events.Add(e.Copy());
            }
            copy.Add(c);
        }
        Segments.Clear();
        Segments.AddRange(copy);
    }

    /// <summary>
    /// Replaces the content by the &lt;ScanEvents&gt; element (null: no segments). Throws
    /// FormatException or ArgumentException for a value that cannot be read.
    /// </summary>
    internal void Load(XElement e)
    {
        List<EventSegment> read = new List<EventSegment>();
        if (e != null)
        {
            foreach (XElement s in e.Elements("Segment"))
            {
                EventSegment segment = new EventSegment();
                foreach (XElement ev in s.Elements("Event"))
                {
                    segment.Events.Add(EventRecord.FromXml(ev));
                }
                read.Add(segment);
            }
        }
        Segments.Clear();
        Segments.AddRange(read);
    }

    /// <summary>
    /// The table as a &lt;ScanEvents&gt; element, the form at the top of this file (the writer of a raw
    /// file puts it in the device's &lt;Device&gt; element; Load reads it back).
    /// </summary>
    internal XElement ToXml()
    {
        XElement e = new XElement("ScanEvents");
        foreach (EventSegment s in Segments)
        {
            XElement segment = new XElement("Segment");
            foreach (EventRecord ev in s.Events)
            {
                segment.Add(ev.ToXml());
            }
            e.Add(segment);
        }
        return e;
    }

    /// <summary>
    /// The native block of a segment, made on first use.
    /// </summary>
    internal CArrMSScanEvents* SegmentBlock(int segment)
    {
        if (segment < 0 || segment >= Segments.Count)
        {
            return null;
        }
        EventSegment s = Segments[segment];
        if (s.Block == null)
        {
            s.Block = (CArrMSScanEvents*)NativeObjects.New(s, 4u);
            s.Table = this;
            blocks.Add((IntPtr)s.Block);
        }
        return s.Block;
    }

    /// <summary>
    /// The native block of a stored event (borrowed from the table), made on first use.
    /// </summary>
    internal CScanEvent* EventBlock(EventRecord e)
    {
        if (e == null)
        {
            return null;
        }
        IntPtr block;
        if (!eventBlocks.TryGetValue(e, out block))
        {
            block = (IntPtr)NativeObjects.New(e, 4u);
            eventBlocks.Add(e, block);
            blocks.Add(block);
        }
        return (CScanEvent*)block;
    }

    /// <summary>
    /// Frees the blocks handed out for segments and events (not the table's own block).
    /// </summary>
    internal void Free()
    {
        foreach (IntPtr b in blocks)
        {
            NativeObjects.Free((void*)b);
        }
        blocks.Clear();
        eventBlocks.Clear();
        foreach (EventSegment s in Segments)
        {
            s.Block = null;
        }
    }
}

/// <summary>
/// The scan-event table of a device (the form at the top of this file).
/// </summary>
internal sealed unsafe partial class RawDevice
{
    /// <summary>
    /// The device's scan-event table; its native block is made and freed with the device.
    /// </summary>
    internal readonly RawEventTable Events = new RawEventTable();

    /// <summary>
    /// Reads (again, in place) the device's &lt;ScanEvents&gt; element (called when the file is opened;
    /// the writer calls it again when it reloads a device). The table's block stays the same.
    /// </summary>
    internal void ReadEvents()
    {
        try
        {
            Events.Load(Element.Element("ScanEvents"));
        }
        catch (FormatException e)
        {
            throw new InvalidDataException("a scan event cannot be read: " + e.Message, e);
        }
    }
}

/// <summary>
/// The match rule of a scan event against a filter (the rule at the top of this file).
/// </summary>
internal static unsafe class RawEvents
{
    internal const double ValueTolerance = 0.005;
    internal const double DefaultMassTolerance = 0.5;

    /// <summary>
    /// Half a unit in the last of the given decimal places; 0.5 for a negative count.
    /// </summary>
    internal static double MassTolerance(int decimals)
    {
        return decimals < 0 ? DefaultMassTolerance : 0.5 * Math.Pow(10.0, -Math.Min(decimals, 15));
    }

    /// <summary>
    /// The mass tolerance of a filter used on a device: the filter's precision, else the device's
    /// FilterMassPrecision.
    /// </summary>
    internal static double MassTolerance(FilterRecord f, RawDevice device)
    {
        return MassTolerance(f.MassPrecision < 0 && device != null ? device.FilterMassPrecision : f.MassPrecision);
    }

    private static bool Near(double a, double b, double tolerance)
    {
        return Math.Abs(a - b) <= tolerance;
    }

    internal static bool Matches(EventRecord e, FilterRecord f, double massTolerance)
    {
        if (e == null || f == null)
        {
            return false;
        }
        for (int i = 0; i < EventFields.AccurateMass; i++)
        {
            int want = f.Settings[i];
            if (want == (int)Enum.Parse(EventFields.SettingTypes[i], "Any"))
            {
                continue;
            }
            int have = e.Settings[i];
            if (i == EventFields.MSOrder)
            {
                have = Math.Min(have, (int)MSOrderType.Any);
            }
            if (have != want)
            {
                return false;
            }
            if (i == EventFields.Detector && want == (int)DetectorType.Valid && !Near(e.Values[EventFields.DetectorValue], f.Values[EventFields.DetectorValue], ValueTolerance))
            {
                return false;
            }
        }
        if (!AccurateMassMatches((ScanEvent.EventAccurateMass)e.Settings[EventFields.AccurateMass], (ScanFilter.FilterAccurateMass)f.Settings[EventFields.AccurateMass]))
        {
            return false;
        }
        if (f.Settings[EventFields.ScanTypeIndex] != -1 && f.Settings[EventFields.ScanTypeIndex] != e.Settings[EventFields.ScanTypeIndex])
        {
            return false;
        }
        for (int i = 0; i < f.SfValues.Length; i++)
        {
            bool compared = i >= f.SfValid.Length || f.SfValid[i] == (int)ScanFilter.SourceFragmentationInfoValidType.Energy;
            if (compared && (i >= e.SfValues.Length || !Near(e.SfValues[i], f.SfValues[i], ValueTolerance)))
            {
                return false;
            }
        }
        if (f.Precursors.Count > e.Precursors.Count)
        {
            return false;
        }
        for (int i = 0; i < f.Precursors.Count; i++)
        {
            PrecursorRecord want = f.Precursors[i];
            PrecursorRecord have = e.Precursors[i];
            if (!Near(have.Mass, want.Mass, massTolerance) || have.MultipleActivation != want.MultipleActivation)
            {
                return false;
            }
            if (want.Activation != ActivationType.Any && have.Activation != want.Activation)
            {
                return false;
            }
            if (want.EnergyValid != EnergyType.Any && !Near(have.Energy, want.Energy, ValueTolerance))
            {
                return false;
            }
            if (want.RangeValidity == 1 && (have.RangeValidity != 1 || !Near(have.FirstMass, want.FirstMass, massTolerance) || !Near(have.LastMass, want.LastMass, massTolerance)))
            {
                return false;
            }
        }
        if (f.MassRanges.Count > 0)
        {
            if (f.MassRanges.Count != e.MassRanges.Count)
            {
                return false;
            }
            for (int i = 0; i < f.MassRanges.Count; i++)
            {
                if (!Near(e.MassRanges[i].Low, f.MassRanges[i].Low, massTolerance) || !Near(e.MassRanges[i].High, f.MassRanges[i].High, massTolerance))
                {
                    return false;
                }
            }
        }
        return true;
    }

    private static bool AccurateMassMatches(ScanEvent.EventAccurateMass e, ScanFilter.FilterAccurateMass f)
    {
        switch (f)
        {
        case ScanFilter.FilterAccurateMass.Any:
            return true;
        case ScanFilter.FilterAccurateMass.On:
            return e == ScanEvent.EventAccurateMass.Internal || e == ScanEvent.EventAccurateMass.External;
        case ScanFilter.FilterAccurateMass.Off:
            return e == ScanEvent.EventAccurateMass.Off;
        case ScanFilter.FilterAccurateMass.Internal:
            return e == ScanEvent.EventAccurateMass.Internal;
        case ScanFilter.FilterAccurateMass.External:
            return e == ScanEvent.EventAccurateMass.External;
        }
        return false;
    }

    /// <summary>
    /// Whether scan number scanNumber of the device passes the filter: its event (by the scan's
    /// Segment and Event) must be in the device's table and match.
    /// </summary>
    internal static bool ScanMatches(RawDevice device, int scanNumber, FilterRecord f)
    {
        ScanRecord scan;
        if (device == null || f == null || !device.ScanByNumber.TryGetValue(scanNumber, out scan))
        {
            return false;
        }
        EventRecord e = device.Events.Event(scan.Segment, scan.Event);
        return Matches(e, f, MassTolerance(f, device));
    }
}
