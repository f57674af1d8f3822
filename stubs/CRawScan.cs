// Stand-in for the missing native engine: the CRawScan natives that the managed code calls.
// A CRawScan's state is a RawScanState (RawScans.cs documents the scans and their records).
using System;

internal partial class Module1
{
    // the device the scan was read from (where WriteInstData appends it), or null
    internal static unsafe CVirtualMS* CRawScan_GetVirtualMS(CRawScan* scan)
    {
        RawScanState s = Module1.Scan(scan);
        return s == null || s.Device == null ? null : (CVirtualMS*)s.Device.Block;
    }

    internal static unsafe _fi_scan_index* CRawScan_GetScanIndex(CRawScan* scan)
    {
        return Module1.Scan(scan).Index;
    }

    internal static unsafe int CRawScan_GetNSegments(CRawScan* scan)
    {
        return Module1.Scan(scan).Segments;
    }

    internal static unsafe _fi_data_peak* CRawScan_GetPeaks(CRawScan* scan, int segment)
    {
        // the segment's first peak in the one array of all segments' peaks (null for no such segment)
        RawScanState s = Module1.Scan(scan);
        return segment >= 0 && segment < s.Segments ? s.Peaks + s.SegmentStart[segment] : null;
    }

    internal static unsafe int CRawScan_GetNPeaks(CRawScan* scan, int segment)
    {
        return Module1.Scan(scan).Count(segment);
    }

    internal static unsafe LabelPeak* CRawScan_GetLabelPeaks(CRawScan* scan)
    {
        return Module1.Scan(scan).Labels;
    }

    internal static unsafe NoiseInfoPacket* CRawScan_GetNoisePackets(CRawScan* scan)
    {
        return Module1.Scan(scan).Noise;
    }

    internal static unsafe int CRawScan_GetNLabelPeaks(CRawScan* scan)
    {
        return Module1.Scan(scan).LabelCount;
    }

    internal static unsafe int CRawScan_GetNNoisePackets(CRawScan* scan)
    {
        return Module1.Scan(scan).NoiseCount;
    }

    // the write natives change the scan object only (RawWriter.cs RawScanWrites)
    internal static unsafe void CRawScan_SetNSegments(CRawScan* scan, int segments)
    {
        RawScanWrites.SetSegments(Module1.Scan(scan), segments);
    }

    internal static unsafe bool CRawScan_SetLabelPeaks(CRawScan* scan, LabelPeak* labels, int count)
    {
        return RawScanWrites.SetLabels(Module1.Scan(scan), labels, count);
    }

    internal static unsafe bool CRawScan_SetNoisePackets(CRawScan* scan, NoiseInfoPacket* packets, int count)
    {
        return RawScanWrites.SetNoise(Module1.Scan(scan), packets, count);
    }

    internal static unsafe void CRawScan_SetMassResolution(CRawScan* scan, double resolution)
    {
        Module1.Scan(scan).MassResolution = resolution;
    }

    internal static unsafe double CRawScan_GetMassResolution(CRawScan* scan)
    {
        return Module1.Scan(scan).MassResolution;
    }

    // scan -= background in place (CspecListAverager.cs ScanMath.Subtract)
    internal static unsafe void CRawScan_Subtract(CRawScan* scan, CRawScan* background)
    {
        ScanMath.Subtract(Module1.Scan(scan), Module1.Scan(background));
    }

    internal static unsafe void CRawScan_SetSegmentMassRange(CRawScan* scan, double lowMass, double highMass, int segment)
    {
        RawScanWrites.SetSegmentRange(Module1.Scan(scan), lowMass, highMass, segment);
    }

    internal static unsafe void CRawScan_ToCentroid(CRawScan* scan)
    {
        Module1.Scan(scan).ToCentroid();
    }

    internal static unsafe void CRawScan_Assign(CRawScan* scan, CRawScan* source)
    {
        RawScanWrites.Copy(Module1.Scan(scan), Module1.Scan(source));
    }

    internal static unsafe int CRawScan_GetScanStart(CRawScan* scan, int segment)
    {
        // the index of the segment's first peak in the scan's one peak array
        RawScanState s = Module1.Scan(scan);
        return s.SegmentStart[Math.Max(0, Math.Min(segment, s.Segments))];
    }

    internal static unsafe void CRawScan_GetSegmentMassRange(CRawScan* scan, double* lowMass, double* highMass, int segment)
    {
        RawScanState s = Module1.Scan(scan);
        if (segment >= 0 && segment < s.Segments)
        {
            *lowMass = s.SegmentLow[segment];
            *highMass = s.SegmentHigh[segment];
        }
    }

    // SpecListAverager hands the scan's 32-bit address over as a uint.
    internal static unsafe int CRawScan_GetNSegments(uint scan)
    {
        return Module1.CRawScan_GetNSegments((CRawScan*)scan);
    }

    internal static unsafe int CRawScan_GetNPeaks(uint scan, int segment)
    {
        return Module1.CRawScan_GetNPeaks((CRawScan*)scan, segment);
    }
}
