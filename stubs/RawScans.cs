// Stand-in for the missing native engine: the scans of a raw-file device, their native records
// (_fi_data_peak, LabelPeak, NoiseInfoPacket, _fi_scan_index, _fi_uv_scan_index) and the CRawScan
// objects built from them. The scans are read from the <Scan> children of a <Device> (RawDocument.cs)
// when the file is opened:
//
//   <Device Type="MS">
//     <RunHeader FirstSpectrum="1" LastSpectrum="2" ... />     stays as written (runheader.cs)
//     <Scan Number="1" PacketType="Profile" StartTime="0.5" Event="0" Segment="0" Packets="5"
//           TIC="900" BasePeakIntensity="500" BasePeakMass="200.1" LowMass="100" HighMass="300"
//           MassResolution="0.5">
//       <Segment LowMass="100" HighMass="300">                 segments in order
//         <Peak Position="200.0" Intensity="100" BasePeak="0" Flags="Reference Exception" />
//       </Segment>
//       <Label Mass="200.1" Intensity="500" Resolution="60000" Baseline="1" Noise="2" Charge="1"
//              Flags="Fragmented" />                           label (centroid annotation) peaks
//       <Noise Mass="200" Noise="2" Baseline="1" />            noise and baseline packets
//     </Scan>
//   </Device>
//
// Number and PacketType are required; the scan numbers of a device are unique. PacketType is Profile
// (stand-in code 0), Centroid (code 1), a PacketType enum name (the UV-type codes 8 to 13) or a
// number. The other index fields are taken as written; when one is absent it is computed from the
// scan's points: Packets the number of points, TIC their summed intensity, BasePeakIntensity and
// BasePeakMass the most intense point, LowMass and HighMass the lowest segment low mass and the
// highest segment high mass; Event and Segment are 0 and MassResolution is the run header's. A
// Segment's absent LowMass/HighMass are its lowest and highest point position. Peak Flags are
// PeakOptions names (blank or comma separated) or a number, Label Flags LabelData.LabelOptions
// names or a number; Charge is -128 to 127; BasePeak, Charge and the other label and noise values
// are 0 when absent.
// Scans of UV-type devices (MSAnalog, Analog, PDA, UV) hold their channel values as the Peaks of
// their segments (Position: wavelength or channel, Intensity: value) and also give the UV index
// fields Channels (absent: the number of points), UniformTime (0/1), Frequency, ShortWavelength and
// LongWavelength (absent: the scan's LowMass and HighMass).
//
// A CRawScan is a small block whose first int is an id of a RawScanState; its index, its peaks (all
// segments in one contiguous array of 32-byte records), label peaks (26 bytes, packed) and noise
// packets (12 bytes) are native arrays. getScan hands out the device's last built scan of that
// number until a native changes it (ToCentroid); then the next getScan builds a fresh one. Peaks and
// label peaks flagged Reference or Exception are left out of a built scan unless the device's
// reference-and-exception switch is on (off when the file is opened). Every scan and UV index built
// stays valid until the file is closed. A scan without Label (Noise) elements has no label (noise)
// array: its pointer is null.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using ThermoFisher.Foundation.IO;

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 32)]
public partial struct _fi_data_peak
{
    [FieldOffset(0)]
    public double Intensity;

    [FieldOffset(8)]
    public double Position;

    [FieldOffset(16)]
    public float BasePeak;

    [FieldOffset(20)]
    public int Scan;

    [FieldOffset(24)]
    public byte Flags;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 72)]
public partial struct _fi_scan_index
{
    /// <summary>
    /// The stand-in's own: 1 in the index copies of a spec list built with includeReference, whose
    /// scans carry their reference and exception points.
    /// </summary>
    [FieldOffset(0)]
    public int ReferenceAndException;

    [FieldOffset(8)]
    public ushort ScanEvent;

    [FieldOffset(10)]
    public ushort Segment;

    [FieldOffset(12)]
    public int ScanNumber;

    [FieldOffset(16)]
    public int PacketType;

    [FieldOffset(20)]
    public int Packets;

    [FieldOffset(24)]
    public double StartTime;

    [FieldOffset(32)]
    public double TIC;

    [FieldOffset(40)]
    public double BasePeakIntensity;

    [FieldOffset(48)]
    public double BasePeakMass;

    [FieldOffset(56)]
    public double LowMass;

    [FieldOffset(64)]
    public double HighMass;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 64)]
public partial struct _fi_uv_scan_index
{
    [FieldOffset(4)]
    public int ScanNumber;

    [FieldOffset(8)]
    public int PacketType;

    [FieldOffset(12)]
    public int Packets;

    [FieldOffset(16)]
    public int Channels;

    [FieldOffset(20)]
    public int UniformTime;

    [FieldOffset(24)]
    public double Frequency;

    [FieldOffset(32)]
    public double StartTime;

    [FieldOffset(40)]
    public double ShortWavelength;

    [FieldOffset(48)]
    public double LongWavelength;

    [FieldOffset(56)]
    public double TIC;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 26, Pack = 1)]
public partial struct LabelPeak
{
    [FieldOffset(0)]
    public double Mass;

    [FieldOffset(8)]
    public float Intensity;

    [FieldOffset(12)]
    public float Resolution;

    [FieldOffset(16)]
    public float Baseline;

    [FieldOffset(20)]
    public float Noise;

    [FieldOffset(24)]
    public byte Charge;

    [FieldOffset(25)]
    public byte Flags;
}

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 12)]
public partial struct NoiseInfoPacket
{
    [FieldOffset(0)]
    public float Mass;

    [FieldOffset(4)]
    public float Noise;

    [FieldOffset(8)]
    public float Baseline;
}

/// <summary>
/// The stand-in's packet-type codes for MS scans (the UV-type codes are those of PacketType).
/// </summary>
internal static class ScanPacketTypes
{
    internal const int Profile = 0;
    internal const int Centroid = 1;

    internal static int Parse(string text)
    {
        if (text == null)
        {
            throw new FormatException("a scan needs a PacketType");
        }
        text = text.Trim();
        int code;
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
        {
            return code;
        }
        if (string.Equals(text, "Profile", StringComparison.OrdinalIgnoreCase))
        {
            return Profile;
        }
        if (string.Equals(text, "Centroid", StringComparison.OrdinalIgnoreCase))
        {
            return Centroid;
        }
        return (int)(ThermoFisher.Foundation.IO.PacketType)Enum.Parse(typeof(ThermoFisher.Foundation.IO.PacketType), text, true);
    }
}

/// <summary>
/// One point of a scan as the file holds it.
/// </summary>
internal struct ScanPoint
{
    internal double Position;
    internal double Intensity;
    internal float BasePeak;
    internal byte Flags;

    internal static ScanPoint Of(_fi_data_peak p)
    {
        return new ScanPoint { Position = p.Position, Intensity = p.Intensity, BasePeak = p.BasePeak, Flags = p.Flags };
    }
}

/// <summary>
/// One label peak of a scan as the file holds it.
/// </summary>
internal struct ScanLabel
{
    internal double Mass;
    internal float Intensity;
    internal float Resolution;
    internal float Baseline;
    internal float Noise;
    internal sbyte Charge;
    internal byte Flags;
}

/// <summary>
/// One scan of a device as read from its &lt;Scan&gt; element.
/// </summary>
internal sealed class ScanRecord
{
    internal int Number;
    internal int Event;
    internal int Segment;
    internal int PacketType;
    internal int Packets;
    internal double StartTime;
    internal double TIC;
    internal double BasePeakIntensity;
    internal double BasePeakMass;
    internal double LowMass;
    internal double HighMass;
    internal double MassResolution;
    internal int Channels;
    internal bool UniformTime;
    internal double Frequency;
    internal double ShortWavelength;
    internal double LongWavelength;
    internal readonly List<double> SegmentLow = new List<double>();
    internal readonly List<double> SegmentHigh = new List<double>();
    internal readonly List<ScanPoint[]> SegmentPoints = new List<ScanPoint[]>();
    internal readonly List<ScanLabel> Labels = new List<ScanLabel>();
    /// <summary>
    /// Noise packets: mass, noise, baseline.
    /// </summary>
    internal readonly List<float[]> Noise = new List<float[]>();

    /// <summary>
    /// The Flags attribute: names of the enum T separated by blanks or commas, or a number.
    /// </summary>
    internal static byte Flags<T>(XElement e)
    {
        string[] names = ((string)e.Attribute("Flags") ?? string.Empty).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
        if (names.Length == 0)
        {
            return 0;
        }
        return Convert.ToByte(Enum.Parse(typeof(T), string.Join(",", names), true), CultureInfo.InvariantCulture);
    }

    internal static ScanRecord FromXml(XElement e, double runMassResolution)
    {
        ScanRecord r = new ScanRecord();
        if (e.Attribute("Number") == null)
        {
            throw new FormatException("a scan needs a Number");
        }
        r.Number = XmlValues.Int(e, "Number", 0);
        r.PacketType = ScanPacketTypes.Parse((string)e.Attribute("PacketType"));
        int points = 0;
        double tic = 0.0;
        double bpIntensity = 0.0;
        double bpMass = 0.0;
        double low = double.MaxValue;
        double high = double.MinValue;
        foreach (XElement s in e.Elements("Segment"))
        {
            List<ScanPoint> list = new List<ScanPoint>();
            double pLow = double.MaxValue;
            double pHigh = double.MinValue;
            foreach (XElement p in s.Elements("Peak"))
            {
                ScanPoint point;
                point.Position = XmlValues.Double(p, "Position", 0.0);
                point.Intensity = XmlValues.Double(p, "Intensity", 0.0);
                point.BasePeak = (float)XmlValues.Double(p, "BasePeak", 0.0);
                point.Flags = Flags<PeakOptions>(p);
                list.Add(point);
                tic += point.Intensity;
                if (points == 0 || point.Intensity > bpIntensity)
                {
                    bpIntensity = point.Intensity;
                    bpMass = point.Position;
                }
                points++;
                pLow = Math.Min(pLow, point.Position);
                pHigh = Math.Max(pHigh, point.Position);
            }
            double sLow = XmlValues.Double(s, "LowMass", list.Count == 0 ? 0.0 : pLow);
            double sHigh = XmlValues.Double(s, "HighMass", list.Count == 0 ? 0.0 : pHigh);
            r.SegmentLow.Add(sLow);
            r.SegmentHigh.Add(sHigh);
            r.SegmentPoints.Add(list.ToArray());
            low = Math.Min(low, sLow);
            high = Math.Max(high, sHigh);
        }
        bool noSegment = r.SegmentLow.Count == 0;
        r.Event = XmlValues.Int(e, "Event", 0);
        r.Segment = XmlValues.Int(e, "Segment", 0);
        r.Packets = XmlValues.Int(e, "Packets", points);
        r.StartTime = XmlValues.Double(e, "StartTime", 0.0);
        r.TIC = XmlValues.Double(e, "TIC", tic);
        r.BasePeakIntensity = XmlValues.Double(e, "BasePeakIntensity", bpIntensity);
        r.BasePeakMass = XmlValues.Double(e, "BasePeakMass", bpMass);
        r.LowMass = XmlValues.Double(e, "LowMass", noSegment ? 0.0 : low);
        r.HighMass = XmlValues.Double(e, "HighMass", noSegment ? 0.0 : high);
        r.MassResolution = XmlValues.Double(e, "MassResolution", runMassResolution);
        r.Channels = XmlValues.Int(e, "Channels", points);
        r.UniformTime = XmlValues.Bool(e, "UniformTime");
        r.Frequency = XmlValues.Double(e, "Frequency", 0.0);
        r.ShortWavelength = XmlValues.Double(e, "ShortWavelength", r.LowMass);
        r.LongWavelength = XmlValues.Double(e, "LongWavelength", r.HighMass);
        foreach (XElement l in e.Elements("Label"))
        {
            ScanLabel label;
            label.Mass = XmlValues.Double(l, "Mass", 0.0);
            label.Intensity = (float)XmlValues.Double(l, "Intensity", 0.0);
            label.Resolution = (float)XmlValues.Double(l, "Resolution", 0.0);
            label.Baseline = (float)XmlValues.Double(l, "Baseline", 0.0);
            label.Noise = (float)XmlValues.Double(l, "Noise", 0.0);
            label.Charge = checked((sbyte)XmlValues.Int(l, "Charge", 0));
            label.Flags = Flags<LabelData.LabelOptions>(l);
            r.Labels.Add(label);
        }
        foreach (XElement n in e.Elements("Noise"))
        {
            r.Noise.Add(new[] { (float)XmlValues.Double(n, "Mass", 0.0), (float)XmlValues.Double(n, "Noise", 0.0), (float)XmlValues.Double(n, "Baseline", 0.0) });
        }
        return r;
    }
}

/// <summary>
/// The state of a native CRawScan: the scan's index record and its native peak, label and noise
/// arrays, built from a ScanRecord.
/// </summary>
internal sealed unsafe class RawScanState
{
    internal const byte ReferenceOrException = (byte)(PeakOptions.Reference | PeakOptions.Exception);
    private const byte LabelReferenceOrException = (byte)(LabelData.LabelOptions.Reference | LabelData.LabelOptions.Exception);

    internal RawDevice Device;
    internal CRawScan* Block;
    internal _fi_scan_index* Index;
    internal _fi_data_peak* Peaks;
    /// <summary>
    /// Index of the first peak of each segment in Peaks; one more entry holds the total.
    /// </summary>
    internal int[] SegmentStart;
    internal double[] SegmentLow;
    internal double[] SegmentHigh;
    internal LabelPeak* Labels;
    internal int LabelCount;
    internal NoiseInfoPacket* Noise;
    internal int NoiseCount;
    internal double MassResolution;
    /// <summary>
    /// Set when a native changed the scan, so that getScan no longer hands it out.
    /// </summary>
    internal bool Modified;

    internal int Segments
    {
        get { return SegmentLow.Length; }
    }

    internal static RawScanState Build(RawDevice device, ScanRecord r, bool includeReferenceAndException)
    {
        RawScanState s = new RawScanState();
        s.Device = device;
        s.Index = (_fi_scan_index*)Module1.@new((uint)sizeof(_fi_scan_index));
        s.Index->ScanEvent = (ushort)r.Event;
        s.Index->Segment = (ushort)r.Segment;
        s.Index->ScanNumber = r.Number;
        s.Index->PacketType = r.PacketType;
        s.Index->Packets = r.Packets;
        s.Index->StartTime = r.StartTime;
        s.Index->TIC = r.TIC;
        s.Index->BasePeakIntensity = r.BasePeakIntensity;
        s.Index->BasePeakMass = r.BasePeakMass;
        s.Index->LowMass = r.LowMass;
        s.Index->HighMass = r.HighMass;
        s.MassResolution = r.MassResolution;
        int segments = r.SegmentPoints.Count;
        s.SegmentLow = r.SegmentLow.ToArray();
        s.SegmentHigh = r.SegmentHigh.ToArray();
        List<ScanPoint>[] kept = new List<ScanPoint>[segments];
        for (int seg = 0; seg < segments; seg++)
        {
            kept[seg] = new List<ScanPoint>();
            foreach (ScanPoint p in r.SegmentPoints[seg])
            {
                if (includeReferenceAndException || (p.Flags & ReferenceOrException) == 0)
                {
                    kept[seg].Add(p);
                }
            }
        }
        s.SetPeaks(kept, r.Number);
        List<ScanLabel> labels = new List<ScanLabel>();
        foreach (ScanLabel l in r.Labels)
        {
            if (includeReferenceAndException || (l.Flags & LabelReferenceOrException) == 0)
            {
                labels.Add(l);
            }
        }
        s.LabelCount = labels.Count;
        s.Labels = r.Labels.Count == 0 ? null : (LabelPeak*)Module1.@new((uint)Math.Max(1, labels.Count * 26));
        for (int i = 0; i < labels.Count; i++)
        {
            // 26-byte packed records: written field by field at their offsets
            byte* q = (byte*)s.Labels + i * 26;
            *(double*)q = labels[i].Mass;
            *(float*)(q + 8) = labels[i].Intensity;
            *(float*)(q + 12) = labels[i].Resolution;
            *(float*)(q + 16) = labels[i].Baseline;
            *(float*)(q + 20) = labels[i].Noise;
            *(sbyte*)(q + 24) = labels[i].Charge;
            *(q + 25) = labels[i].Flags;
        }
        s.NoiseCount = r.Noise.Count;
        s.Noise = r.Noise.Count == 0 ? null : (NoiseInfoPacket*)Module1.@new((uint)(r.Noise.Count * sizeof(NoiseInfoPacket)));
        for (int i = 0; i < r.Noise.Count; i++)
        {
            s.Noise[i].Mass = r.Noise[i][0];
            s.Noise[i].Noise = r.Noise[i][1];
            s.Noise[i].Baseline = r.Noise[i][2];
        }
        s.Block = (CRawScan*)NativeObjects.New(s, 4u);
        return s;
    }

    /// <summary>
    /// Replaces the peak array by the points of each segment, all segments in one contiguous array.
    /// </summary>
    private void SetPeaks(List<ScanPoint>[] segments, int scanNumber)
    {
        int total = 0;
        SegmentStart = new int[segments.Length + 1];
        for (int seg = 0; seg < segments.Length; seg++)
        {
            SegmentStart[seg] = total;
            total += segments[seg].Count;
        }
        SegmentStart[segments.Length] = total;
        _fi_data_peak* peaks = (_fi_data_peak*)Module1.@new((uint)Math.Max(1, total * sizeof(_fi_data_peak)));
        _fi_data_peak* q = peaks;
        foreach (List<ScanPoint> list in segments)
        {
            foreach (ScanPoint p in list)
            {
                q->Intensity = p.Intensity;
                q->Position = p.Position;
                q->BasePeak = p.BasePeak;
                q->Scan = scanNumber;
                q->Flags = p.Flags;
                q++;
            }
        }
        Module1.delete(Peaks);
        Peaks = peaks;
    }

    internal int Count(int segment)
    {
        return segment >= 0 && segment < Segments ? SegmentStart[segment + 1] - SegmentStart[segment] : 0;
    }

    /// <summary>
    /// Turns the profile points of each segment into centroid peaks: one peak per local maximum
    /// (a point above zero, not lower than the point before it and higher than the point after it).
    /// The peak takes in the maximum, the points before it that equal it, and the neighbours on each
    /// side whose intensity keeps falling away from them while above zero (a point goes to one peak
    /// only); its position is the
    /// intensity-weighted mean position of those points, its intensity, base peak and flags those of
    /// the maximum. The index then says centroid, with the new peak count as its packet count.
    /// </summary>
    internal void ToCentroid()
    {
        if (Index->PacketType == ScanPacketTypes.Centroid)
        {
            return;
        }
        List<ScanPoint>[] centroids = new List<ScanPoint>[Segments];
        for (int seg = 0; seg < Segments; seg++)
        {
            centroids[seg] = new List<ScanPoint>();
            _fi_data_peak* p = Peaks + SegmentStart[seg];
            int n = Count(seg);
            int used = -1;
            for (int i = 0; i < n; i++)
            {
                double y = p[i].Intensity;
                if (y <= 0.0 || (i > 0 && p[i - 1].Intensity > y) || (i + 1 < n && p[i + 1].Intensity >= y))
                {
                    continue;
                }
                int left = i;
                while (left - 1 > used && p[left - 1].Intensity == y)
                {
                    left--;
                }
                while (left - 1 > used && p[left - 1].Intensity > 0.0 && p[left - 1].Intensity < p[left].Intensity)
                {
                    left--;
                }
                int right = i;
                while (right + 1 < n && p[right + 1].Intensity > 0.0 && p[right + 1].Intensity < p[right].Intensity)
                {
                    right++;
                }
                double sum = 0.0;
                double weighted = 0.0;
                for (int j = left; j <= right; j++)
                {
                    sum += p[j].Intensity;
                    weighted += p[j].Intensity * p[j].Position;
                }
                ScanPoint c;
                c.Position = weighted / sum;
                c.Intensity = y;
                c.BasePeak = p[i].BasePeak;
                c.Flags = p[i].Flags;
                centroids[seg].Add(c);
                used = right;
            }
        }
        SetPeaks(centroids, Index->ScanNumber);
        Index->PacketType = ScanPacketTypes.Centroid;
        Index->Packets = SegmentStart[Segments];
        Modified = true;
    }

    internal void Free()
    {
        NativeObjects.Free(Block);
        Module1.delete(Index);
        Module1.delete(Peaks);
        Module1.delete(Labels);
        Module1.delete(Noise);
        Block = null;
        Index = null;
        Peaks = null;
        Labels = null;
        Noise = null;
    }
}

/// <summary>
/// The scans of a device (the form at the top of this file).
/// </summary>
internal sealed unsafe partial class RawDevice
{
    /// <summary>
    /// The device's scans in ascending scan number.
    /// </summary>
    internal readonly List<ScanRecord> Scans = new List<ScanRecord>();
    internal readonly Dictionary<int, ScanRecord> ScanByNumber = new Dictionary<int, ScanRecord>();
    internal bool IncludeReferenceAndException;
    private readonly Dictionary<int, RawScanState> scanCache = new Dictionary<int, RawScanState>();
    private readonly List<RawScanState> builtScans = new List<RawScanState>();
    private readonly Dictionary<int, IntPtr> uvIndexes = new Dictionary<int, IntPtr>();

    /// <summary>
    /// Reads the device's &lt;Scan&gt; elements (called when the file is opened, and again when the
    /// writer reloads a device).
    /// </summary>
    internal void ReadScans()
    {
        Scans.Clear();
        ScanByNumber.Clear();
        double resolution = *(double*)((byte*)Record + 3712);
        foreach (XElement e in Element.Elements("Scan"))
        {
            ScanRecord r = ScanRecord.FromXml(e, resolution);
            if (ScanByNumber.ContainsKey(r.Number))
            {
                throw new InvalidDataException("two scans have the number " + r.Number.ToString(CultureInfo.InvariantCulture));
            }
            ScanByNumber.Add(r.Number, r);
            Scans.Add(r);
        }
        Scans.Sort((a, b) => a.Number.CompareTo(b.Number));
    }

    internal ScanRecord FindScan(int number)
    {
        ScanRecord r;
        return ScanByNumber.TryGetValue(number, out r) ? r : null;
    }

    /// <summary>
    /// The native scan of that number (null when the device has none): the one built last, unless a
    /// native changed it.
    /// </summary>
    internal CRawScan* GetScan(int number)
    {
        return GetScan(number, IncludeReferenceAndException);
    }

    /// <summary>
    /// The native scan of that number with or without its reference and exception points; one that
    /// differs from the device's switch is built afresh.
    /// </summary>
    internal CRawScan* GetScan(int number, bool includeReferenceAndException)
    {
        ScanRecord r = FindScan(number);
        if (r == null)
        {
            return null;
        }
        RawScanState s;
        bool cached = includeReferenceAndException == IncludeReferenceAndException;
        if (!cached || !scanCache.TryGetValue(number, out s) || s.Modified)
        {
            s = RawScanState.Build(this, r, includeReferenceAndException);
            builtScans.Add(s);
            if (cached)
            {
                scanCache[number] = s;
            }
        }
        return s.Block;
    }

    internal void SetIncludeReferenceAndException(bool include)
    {
        if (include != IncludeReferenceAndException)
        {
            IncludeReferenceAndException = include;
            // scans built before stay valid for their holders, but are no longer handed out
            scanCache.Clear();
        }
    }

    /// <summary>
    /// The scan nearest in time (the lower number on a tie), or -1 when the device has no scans.
    /// </summary>
    internal int ScanNumberFromRT(double rt)
    {
        int best = -1;
        double bestDistance = double.MaxValue;
        foreach (ScanRecord r in Scans)
        {
            double distance = Math.Abs(r.StartTime - rt);
            if (distance < bestDistance)
            {
                best = r.Number;
                bestDistance = distance;
            }
        }
        return best;
    }

    /// <summary>
    /// The lowest scan number above current, or -1 when there is none.
    /// </summary>
    internal int NextScanNumber(int current)
    {
        foreach (ScanRecord r in Scans)
        {
            if (r.Number > current)
            {
                return r.Number;
            }
        }
        return -1;
    }

    /// <summary>
    /// The UV index record of the scan (null when the device has no such scan).
    /// </summary>
    internal _fi_uv_scan_index* GetUVIndex(int number)
    {
        IntPtr built;
        if (uvIndexes.TryGetValue(number, out built))
        {
            return (_fi_uv_scan_index*)built;
        }
        ScanRecord r = FindScan(number);
        if (r == null)
        {
            return null;
        }
        _fi_uv_scan_index* index = (_fi_uv_scan_index*)Module1.@new((uint)sizeof(_fi_uv_scan_index));
        index->ScanNumber = r.Number;
        index->PacketType = r.PacketType;
        index->Packets = r.Packets;
        index->Channels = r.Channels;
        index->UniformTime = r.UniformTime ? 1 : 0;
        index->Frequency = r.Frequency;
        index->StartTime = r.StartTime;
        index->ShortWavelength = r.ShortWavelength;
        index->LongWavelength = r.LongWavelength;
        index->TIC = r.TIC;
        uvIndexes.Add(number, (IntPtr)index);
        return index;
    }

    private void FreeScans()
    {
        foreach (RawScanState s in builtScans)
        {
            s.Free();
        }
        builtScans.Clear();
        scanCache.Clear();
        foreach (IntPtr p in uvIndexes.Values)
        {
            Module1.delete((void*)p);
        }
        uvIndexes.Clear();
    }
}

internal partial class Module1
{
    /// <summary>
    /// A copy of the bytes in the native heap (at least one byte is allocated).
    /// </summary>
    internal static unsafe void* CopyOf(void* from, int bytes)
    {
        void* copy = Module1.@new((uint)Math.Max(1, bytes));
        Buffer.MemoryCopy(from, copy, bytes, bytes);
        return copy;
    }

    internal static unsafe RawScanState Scan(CRawScan* p)
    {
        return NativeObjects.Get<RawScanState>(p);
    }

    /// <summary>
    /// The current device of the file, or null.
    /// </summary>
    internal static unsafe RawDevice CurrentDevice(CRawfile* p)
    {
        return Module1.Raw(p).Current;
    }
}
