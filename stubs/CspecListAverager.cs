// Stand-in for the missing native engine: CspecListAverager, which averages the scans of spec lists,
// and the spectrum arithmetic (average, subtraction) behind it and behind CRawScan_Subtract. Layout
// (32-bit): +0 the CVirtualMS* the scans are read from (the stand-in's own), +16 device type (CDataObj
// base), +24 the averaged CRawScan* (0: none yet), +28 _fi_scan_index* array of the scans averaged so
// far, +32 their count. It reads no file of its own.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
public partial struct CspecListAverager
{
}

internal partial class Module1
{
    /// <summary>
    /// Adds the count scans of the index array scanIndex to the scans averaged so far and replaces the
    /// averaged scan (in place) by the average of them all, read from the device virtualMS with their
    /// reference and exception points where the index says so.
    /// </summary>
    internal static unsafe void CspecListAverager_AddScans(CspecListAverager* averager, _fi_scan_index* scanIndex, int count, VirtualDeviceType deviceType, CVirtualMS* virtualMS)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualMS);
        if (device == null || scanIndex == null || count <= 0)
        {
            return;
        }
        byte* p = (byte*)averager;
        int old = *(int*)(p + 32);
        _fi_scan_index* from = (_fi_scan_index*)*(int*)(p + 28);
        _fi_scan_index* index = (_fi_scan_index*)Module1.@new((uint)((old + count) * sizeof(_fi_scan_index)));
        for (int i = 0; i < old + count; i++)
        {
            index[i] = i < old ? from[i] : scanIndex[i - old];
        }
        Module1.FreeData(averager);
        *(int*)(p + 28) = (int)index;
        *(int*)(p + 32) = old + count;
        *(int*)p = (int)virtualMS;
        *(int*)(p + 16) = (int)deviceType;
        List<RawScanState> scans = new List<RawScanState>();
        for (int i = 0; i < old + count; i++)
        {
            CRawScan* scan = device.GetScan(index[i].ScanNumber, index[i].ReferenceAndException != 0);
            if (scan != null)
            {
                scans.Add(Module1.Scan(scan));
            }
        }
        if (scans.Count == 0)
        {
            return;
        }
        RawScanState average = RawScanState.Build(device, ScanMath.Average(scans), true);
        ScanMath.Reindex(average);
        RawScanState current = Module1.Scan((CRawScan*)*(int*)(p + 24));
        if (current == null)
        {
            *(int*)(p + 24) = (int)average.Block;
            return;
        }
        RawScanWrites.Copy(current, average);
        average.Free();
    }

    internal static unsafe CspecListAverager* CspecListAverager_Construct(CspecListAverager* averager)
    {
        Module1.CDataObj((CDataObj*)averager);
        *(int*)averager = 0;
        *(int*)((byte*)averager + 24) = 0;
        *(int*)((byte*)averager + 28) = 0;
        *(int*)((byte*)averager + 32) = 0;
        return averager;
    }

    internal static unsafe void CspecListAverager_Destroy(CspecListAverager* averager)
    {
        RawScanState average = Module1.Scan(Module1.GetScans(averager));
        if (average != null)
        {
            average.Free();
        }
        *(int*)((byte*)averager + 24) = 0;
        Module1.FreeData(averager);
    }

    // copy: averager gets source's device, scan array and a copy of its averaged scan
    internal static unsafe void CspecListAverager_Assign(CspecListAverager* averager, CspecListAverager* source)
    {
        if (averager == source)
        {
            return;
        }
        Module1.CspecListAverager_Destroy(averager);
        byte* d = (byte*)averager;
        byte* s = (byte*)source;
        *(int*)d = *(int*)s;
        *(int*)(d + 16) = *(int*)(s + 16);
        int n = *(int*)(s + 32);
        if (n > 0)
        {
            *(int*)(d + 28) = (int)Module1.CopyOf((void*)*(int*)(s + 28), n * sizeof(_fi_scan_index));
            *(int*)(d + 32) = n;
        }
        RawScanState average = Module1.Scan(Module1.GetScans(source));
        if (average != null)
        {
            *(int*)(d + 24) = (int)RawScanState.Build(average.Device, RawScanWrites.ToRecord(average, average.Index->ScanNumber), true).Block;
        }
    }
}

/// <summary>
/// Averaging and subtraction of scans. Points are matched on mass: profile points at the same
/// mass, centroids (and label peaks) within the mass tolerance of the scan's device (half a unit in
/// the last decimal place of its FilterMassPrecision).
/// </summary>
internal static unsafe class ScanMath
{
    internal static double Tolerance(RawDevice device)
    {
        return device == null ? RawEvents.DefaultMassTolerance : RawEvents.MassTolerance(device.FilterMassPrecision);
    }

    /// <summary>
    /// The average of n scans, segment by segment: points matched on mass become one point at their
    /// intensity-weighted mean mass with the summed intensity divided by n (and the other values of
    /// the most intense of them). Label peaks likewise. Scan number, event, packet type and mass
    /// resolution are the first scan's, the start time the mean; a segment's mass range spans those of
    /// the scans. The average has no noise packets.
    /// </summary>
    internal static ScanRecord Average(List<RawScanState> scans)
    {
        RawScanState first = scans[0];
        int n = scans.Count;
        double tolerance = Tolerance(first.Device);
        ScanRecord r = new ScanRecord();
        r.Number = first.Index->ScanNumber;
        r.Event = first.Index->ScanEvent;
        r.Segment = first.Index->Segment;
        r.PacketType = first.Index->PacketType;
        r.MassResolution = first.MassResolution;
        int segments = 0;
        List<ScanLabel> labels = new List<ScanLabel>();
        foreach (RawScanState s in scans)
        {
            segments = Math.Max(segments, s.Segments);
            r.StartTime += s.Index->StartTime / n;
            for (int i = 0; i < s.LabelCount; i++)
            {
                labels.Add(Label(s, i));
            }
        }
        for (int seg = 0; seg < segments; seg++)
        {
            double low = double.MaxValue;
            double high = double.MinValue;
            List<ScanPoint> points = new List<ScanPoint>();
            foreach (RawScanState s in scans)
            {
                if (seg < s.Segments)
                {
                    low = Math.Min(low, s.SegmentLow[seg]);
                    high = Math.Max(high, s.SegmentHigh[seg]);
                    for (int i = s.SegmentStart[seg]; i < s.SegmentStart[seg + 1]; i++)
                    {
                        points.Add(ScanPoint.Of(s.Peaks[i]));
                    }
                }
            }
            r.SegmentLow.Add(low);
            r.SegmentHigh.Add(high);
            r.SegmentPoints.Add(Merge(points, x => x.Position, x => x.Intensity, (x, m, y) => { x.Position = m; x.Intensity = y; return x; }, n, r.PacketType == ScanPacketTypes.Centroid ? tolerance : 0.0).ToArray());
            r.LowMass = seg == 0 ? low : Math.Min(r.LowMass, low);
            r.HighMass = seg == 0 ? high : Math.Max(r.HighMass, high);
        }
        r.Labels.AddRange(Merge(labels, x => x.Mass, x => x.Intensity, (x, m, y) => { x.Mass = m; x.Intensity = (float)y; return x; }, n, tolerance));
        return r;
    }

    private static List<T> Merge<T>(List<T> items, Func<T, double> mass, Func<T, double> intensity, Func<T, double, double, T> make, int n, double tolerance)
    {
        items.Sort((a, b) => mass(a).CompareTo(mass(b)));
        List<T> merged = new List<T>();
        for (int i = 0, j; i < items.Count; i = j)
        {
            double sum = 0.0;
            double weighted = 0.0;
            int top = i;
            for (j = i; j < items.Count && mass(items[j]) - mass(items[i]) <= tolerance; j++)
            {
                sum += intensity(items[j]);
                weighted += intensity(items[j]) * mass(items[j]);
                top = intensity(items[j]) > intensity(items[top]) ? j : top;
            }
            merged.Add(make(items[top], sum > 0.0 ? weighted / sum : mass(items[i]), sum / n));
        }
        return merged;
    }

    /// <summary>
    /// Label peak i of the scan (26-byte packed records, read field by field at their offsets).
    /// </summary>
    internal static ScanLabel Label(RawScanState s, int i)
    {
        byte* q = (byte*)s.Labels + i * 26;
        return new ScanLabel { Mass = *(double*)q, Intensity = *(float*)(q + 8), Resolution = *(float*)(q + 12), Baseline = *(float*)(q + 16), Noise = *(float*)(q + 20), Charge = *(sbyte*)(q + 24), Flags = q[25] };
    }

    /// <summary>
    /// a -= b in place: each point (label peak) of a loses the intensity of b's points (label peaks)
    /// that match its mass, down to 0 at least. Points of b that match none of a are ignored.
    /// </summary>
    internal static void Subtract(RawScanState a, RawScanState b)
    {
        double tolerance = Tolerance(a.Device);
        int nb = b.SegmentStart[b.Segments];
        double[] mass = new double[nb];
        double[] intensity = new double[nb];
        for (int i = 0; i < nb; i++)
        {
            mass[i] = b.Peaks[i].Position;
            intensity[i] = b.Peaks[i].Intensity;
        }
        Array.Sort(mass, intensity);
        double pointTolerance = a.Index->PacketType == ScanPacketTypes.Centroid ? tolerance : 0.0;
        for (int i = 0; i < a.SegmentStart[a.Segments]; i++)
        {
            a.Peaks[i].Intensity = Math.Max(0.0, a.Peaks[i].Intensity - Near(mass, intensity, a.Peaks[i].Position, pointTolerance));
        }
        mass = new double[b.LabelCount];
        intensity = new double[b.LabelCount];
        for (int i = 0; i < b.LabelCount; i++)
        {
            mass[i] = Label(b, i).Mass;
            intensity[i] = Label(b, i).Intensity;
        }
        Array.Sort(mass, intensity);
        for (int i = 0; i < a.LabelCount; i++)
        {
            float* y = (float*)((byte*)a.Labels + i * 26 + 8);
            *y = (float)Math.Max(0.0, *y - Near(mass, intensity, Label(a, i).Mass, tolerance));
        }
        Reindex(a);
        a.Modified = true;
    }

    // the summed intensity of the sorted points within the tolerance of the mass
    private static double Near(double[] mass, double[] intensity, double at, double tolerance)
    {
        int k = Array.BinarySearch(mass, at - tolerance);
        k = k < 0 ? ~k : k;
        while (k > 0 && mass[k - 1] >= at - tolerance)
        {
            k--;
        }
        double sum = 0.0;
        for (; k < mass.Length && mass[k] <= at + tolerance; k++)
        {
            sum += intensity[k];
        }
        return sum;
    }

    /// <summary>
    /// The index's packet count, TIC and base peak from the scan's points.
    /// </summary>
    internal static void Reindex(RawScanState s)
    {
        _fi_scan_index* x = s.Index;
        x->Packets = s.SegmentStart[s.Segments];
        x->TIC = x->BasePeakIntensity = x->BasePeakMass = 0.0;
        for (int i = 0; i < x->Packets; i++)
        {
            x->TIC += s.Peaks[i].Intensity;
            if (i == 0 || s.Peaks[i].Intensity > x->BasePeakIntensity)
            {
                x->BasePeakIntensity = s.Peaks[i].Intensity;
                x->BasePeakMass = s.Peaks[i].Position;
            }
        }
    }
}
