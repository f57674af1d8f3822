// Stand-in for the missing native engine: the CRawChro natives, chromatogram traces computed from the
// scans of a raw file's current device (RawScans.cs; nothing of a trace is stored in the file).
// A CRawChro is a small block whose first int is an id of a ChroTrace: one reading per scan of the
// device from the first to the last scan number (-1: the run header's FirstSpectrum/LastSpectrum)
// that the filter passes (MS traces only; no filter passes every scan), with the scan's StartTime,
// number, intensity and base peak, the most intense point the reading counts. Points flagged
// Reference or Exception count only when includeReference is set. By ChromatogramSettings.TraceType:
//   MS device:        TIC the summed intensity of the scan, BasePeak the most intense point,
//                     MassRange the summed intensity of the points inside any of the ranges (ends
//                     included), Fragment of the points within the mass tolerance of the fragment mass
//                     (half a unit in the last decimal of the run header's FilterMassPrecision)
//   PDA device:       TotalAbsorbance, SpectrumMax and WavelengthRange as TIC, BasePeak and MassRange
//   MSAnalog device:  Analog1..4, UV device: ChannelA..D, Analog device: A2DChannel1..4: the value of
//                     the scan's first, second, ... point (0 when the scan has no such point)
// A trace type that does not belong to the current device's type gives no readings.
using System;
using System.Collections.Generic;
using ThermoFisher.Foundation.IO;

/// <summary>
/// The readings of one chromatogram trace.
/// </summary>
internal sealed class ChroTrace
{
    internal readonly List<double> Times = new List<double>();
    internal readonly List<double> Intensities = new List<double>();
    internal readonly List<int> Scans = new List<int>();
    internal readonly List<double> BasePeaks = new List<double>();

    /// <summary>
    /// The device type a trace type reads, or null for a marker value.
    /// </summary>
    private static VirtualDeviceType? DeviceOf(ChromatogramSettings.TraceType t)
    {
        int v = (int)t;
        if (v >= 0 && v <= 3) return VirtualDeviceType.MS;
        if (v >= 11 && v <= 14) return VirtualDeviceType.MSAnalog;
        if (v >= 21 && v <= 23) return VirtualDeviceType.PDA;
        if (v >= 31 && v <= 34) return VirtualDeviceType.UV;
        if (v >= 41 && v <= 44) return VirtualDeviceType.Analog;
        return null;
    }

    internal static unsafe ChroTrace Compute(CRawfile* file, ChromatogramSettings.TraceType trace, CFilter* filter, List<Range> ranges, double fragmentMass, bool includeReference, int first, int last)
    {
        ChroTrace c = new ChroTrace();
        RawDevice device = Module1.CurrentDevice(file);
        if (device == null || DeviceOf(trace) != device.Type)
        {
            return c;
        }
        if (trace == ChromatogramSettings.TraceType.Fragment)
        {
            double tolerance = RawEvents.MassTolerance(device.FilterMassPrecision);
            ranges = new List<Range> { new Range(fragmentMass - tolerance, fragmentMass + tolerance) };
        }
        first = first == -1 ? device.Record->FirstSpectrum : first;
        last = last == -1 ? device.Record->LastSpectrum : last;
        // the channel index of a channel trace, -1 for the other traces
        int channel = device.Type == VirtualDeviceType.MS || device.Type == VirtualDeviceType.PDA ? -1 : (int)trace % 10 - 1;
        bool sum = trace != ChromatogramSettings.TraceType.BasePeak && trace != ChromatogramSettings.TraceType.SpectrumMax;
        bool inRanges = trace == ChromatogramSettings.TraceType.MassRange || trace == ChromatogramSettings.TraceType.Fragment || trace == ChromatogramSettings.TraceType.WavelengthRange;
        foreach (ScanRecord r in device.Scans)
        {
            if (r.Number < first || r.Number > last || (filter != null && device.Type == VirtualDeviceType.MS && Module1.CFilter_Matches(filter, file, r.Number) == 0))
            {
                continue;
            }
            double intensity = 0.0;
            double basePeak = 0.0;
            int index = 0;
            foreach (ScanPoint[] segment in r.SegmentPoints)
            {
                foreach (ScanPoint p in segment)
                {
                    bool counted = channel < 0 ? !inRanges || ranges.Exists(x => p.Position >= x.Low && p.Position <= x.High) : index == channel;
                    index++;
                    if (!counted || (!includeReference && (p.Flags & RawScanState.ReferenceOrException) != 0))
                    {
                        continue;
                    }
                    intensity = sum ? intensity + p.Intensity : Math.Max(intensity, p.Intensity);
                    basePeak = Math.Max(basePeak, p.Intensity);
                }
            }
            c.Times.Add(r.StartTime);
            c.Intensities.Add(intensity);
            c.Scans.Add(r.Number);
            c.BasePeaks.Add(basePeak);
        }
        return c;
    }
}

internal partial class Module1
{
    // computes a trace of the file's current device over scans firstScan..lastScan
    // (see the top of this file)
    internal static unsafe CRawChro* CRawChro_Create(CRawfile* rawFile, int traceType, CFilter* filter, int rangeCount, double* lows, double* highs, double fragmentMass, int includeReference, int firstScan, int lastScan)
    {
        ChroTrace c = ChroTrace.Compute(rawFile, (ChromatogramSettings.TraceType)traceType, filter, EventFields.Ranges(rangeCount, lows, highs), fragmentMass, includeReference != 0, firstScan, lastScan);
        return (CRawChro*)NativeObjects.New(c, 4u);
    }

    internal static unsafe int CRawChro_GetNumReadings(CRawChro* chromatogram)
    {
        return NativeObjects.Get<ChroTrace>(chromatogram).Times.Count;
    }

    // copies the readings into the four arrays (each of CRawChro_GetNumReadings elements)
    internal static unsafe void CRawChro_GetReadings(CRawChro* chromatogram, double* times, double* intensities, int* scans, double* basePeaks)
    {
        ChroTrace c = NativeObjects.Get<ChroTrace>(chromatogram);
        for (int i = 0; i < c.Times.Count; i++)
        {
            times[i] = c.Times[i];
            intensities[i] = c.Intensities[i];
            scans[i] = c.Scans[i];
            basePeaks[i] = c.BasePeaks[i];
        }
    }

    // destructor (the block is freed by delete)
    internal static unsafe void CRawChro_Destroy(CRawChro* chromatogram)
    {
        NativeObjects.Detach(chromatogram);
    }
}
