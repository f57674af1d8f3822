// Stand-in for the missing native engine: the CRawScan natives that the managed code calls.
// A CRawScan's state is a RawScanState (RawScans.cs documents the scans and their records).
using System;

internal partial class Module1
{
    // the device the scan was read from (where WriteInstData appends it), or null
    internal static unsafe CVirtualMS* CRawScan_GetVirtualMS(CRawScan* a0)
    {
        RawScanState s = Module1.Scan(a0);
        return s == null || s.Device == null ? null : (CVirtualMS*)s.Device.Block;
    }

    internal static unsafe _fi_scan_index* CRawScan_GetScanIndex(CRawScan* a0)
    {
        return Module1.Scan(a0).Index;
    }

    internal static unsafe int CRawScan_GetNSegments(CRawScan* a0)
    {
        return Module1.Scan(a0).Segments;
    }

    internal static unsafe _fi_data_peak* CRawScan_GetPeaks(CRawScan* a0, int a1)
    {
        // the segment's first peak in the one array of all segments' peaks (null for no such segment)
        RawScanState s = Module1.Scan(a0);
        return a1 >= 0 && a1 < s.Segments ? s.Peaks + s.SegmentStart[a1] : null;
    }

    internal static unsafe int CRawScan_GetNPeaks(CRawScan* a0, int a1)
    {
        return Module1.Scan(a0).Count(a1);
    }

    internal static unsafe LabelPeak* CRawScan_GetLabelPeaks(CRawScan* a0)
    {
        return Module1.Scan(a0).Labels;
    }

    internal static unsafe NoiseInfoPacket* CRawScan_GetNoisePackets(CRawScan* a0)
    {
        return Module1.Scan(a0).Noise;
    }

    internal static unsafe int CRawScan_GetNLabelPeaks(CRawScan* a0)
    {
        return Module1.Scan(a0).LabelCount;
    }

    internal static unsafe int CRawScan_GetNNoisePackets(CRawScan* a0)
    {
        return Module1.Scan(a0).NoiseCount;
    }

    // the write natives change the scan object only (RawWriter.cs RawScanWrites)
    internal static unsafe void CRawScan_SetNSegments(CRawScan* a0, int a1)
    {
        RawScanWrites.SetSegments(Module1.Scan(a0), a1);
    }

    internal static unsafe bool CRawScan_SetLabelPeaks(CRawScan* a0, LabelPeak* a1, int a2)
    {
        return RawScanWrites.SetLabels(Module1.Scan(a0), a1, a2);
    }

    internal static unsafe bool CRawScan_SetNoisePackets(CRawScan* a0, NoiseInfoPacket* a1, int a2)
    {
        return RawScanWrites.SetNoise(Module1.Scan(a0), a1, a2);
    }

    internal static unsafe void CRawScan_SetMassResolution(CRawScan* a0, double a1)
    {
        Module1.Scan(a0).MassResolution = a1;
    }

    internal static unsafe double CRawScan_GetMassResolution(CRawScan* a0)
    {
        return Module1.Scan(a0).MassResolution;
    }

    // a0 -= a1 in place (CspecListAverager.cs ScanMath.Subtract)
    internal static unsafe void CRawScan_Subtract(CRawScan* a0, CRawScan* a1)
    {
        ScanMath.Subtract(Module1.Scan(a0), Module1.Scan(a1));
    }

    internal static unsafe void CRawScan_SetSegmentMassRange(CRawScan* a0, double a1, double a2, int a3)
    {
        RawScanWrites.SetSegmentRange(Module1.Scan(a0), a1, a2, a3);
    }

    internal static unsafe void CRawScan_ToCentroid(CRawScan* a0)
    {
        Module1.Scan(a0).ToCentroid();
    }

    internal static unsafe void CRawScan_Assign(CRawScan* a0, CRawScan* a1)
    {
        RawScanWrites.Copy(Module1.Scan(a0), Module1.Scan(a1));
    }

    internal static unsafe int CRawScan_GetScanStart(CRawScan* a0, int a1)
    {
        // the index of the segment's first peak in the scan's one peak array
        RawScanState s = Module1.Scan(a0);
        return s.SegmentStart[Math.Max(0, Math.Min(a1, s.Segments))];
    }

    internal static unsafe void CRawScan_GetSegmentMassRange(CRawScan* a0, double* a1, double* a2, int a3)
    {
        RawScanState s = Module1.Scan(a0);
        if (a3 >= 0 && a3 < s.Segments)
        {
            *a1 = s.SegmentLow[a3];
            *a2 = s.SegmentHigh[a3];
        }
    }

    // SpecListAverager hands the scan's 32-bit address over as a uint.
    internal static unsafe int CRawScan_GetNSegments(uint a0)
    {
        return Module1.CRawScan_GetNSegments((CRawScan*)a0);
    }

    internal static unsafe int CRawScan_GetNPeaks(uint a0, int a1)
    {
        return Module1.CRawScan_GetNPeaks((CRawScan*)a0, a1);
    }
}
