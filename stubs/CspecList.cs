// Stand-in for the missing native engine: CspecList, a list of the scans of a range of a raw file's
// current device that pass a filter. It has the layout that Module1.cs and src/ read (32-bit): the
// CDataObj base (+8 device number, +12 CRawfile*, +16 device type), +44 scan count, +48 master CFilter*
// (the list's own), +52 _fi_scan_index* array (copies of the scans' index records, each marked with
// the include-reference flag; freed with delete[]), +100/+101/+102 the average, force-to-same-type and include-reference flags, +104 CRawfile*,
// +108 device type, +112 device number. It reads no file of its own.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 120)]
public partial struct CspecList
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
public partial struct CDataObj
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 68)]
public partial struct CRawDataFile
{
}

internal partial class Module1
{
    // copy: the index array is copied; the copy's master filter is a new block of the same (never
    // changed) filter record
    internal static unsafe void CspecList_Assign(CspecList* specList, CspecList* source)
    {
        if (specList == source)
        {
            return;
        }
        Module1.FreeSpecList(specList);
        byte* d = (byte*)specList;
        byte* s = (byte*)source;
        for (int i = 4; i < 120; i++)
        {
            d[i] = s[i];
        }
        *(int*)(d + 52) = (int)Module1.CopyOf(Module1.GetIndex(source), Module1.GetSize(source) * sizeof(_fi_scan_index));
        if (*(int*)(s + 48) != 0)
        {
            CFilter* filter = (CFilter*)Module1.@new(456u);
            NativeObjects.Attach(filter, Module1.FilterOf((CFilter*)*(int*)(s + 48)));
            *(int*)(d + 48) = (int)filter;
        }
    }

    /// <summary>
    /// Fills the list with the scans firstScan..lastScan of the file's current device that pass
    /// filter (which the list takes over). With forceSameType (force all to the same type) only scans
    /// of the first kept scan's packet type (profile or centroid) are kept, with validateRanges
    /// (validate segment mass ranges) only scans whose segment mass ranges are exactly those of the
    /// first kept scan.
    /// 0 when there is no file or current device, or the range is not a scan range (a bound below
    /// 0, or the end before the start); the list is then empty.
    /// </summary>
    internal static unsafe int CspecList_Build(CspecList* specList, CRawfile* rawFile, int firstScan, int lastScan, CFilter* filter, int average, int forceSameType, int includeReference, int validateRanges)
    {
        Module1.FreeSpecList(specList);
        byte* p = (byte*)specList;
        *(int*)(p + 48) = (int)filter;
        *(p + 100) = (byte)(average != 0 ? 1 : 0);
        *(p + 101) = (byte)(forceSameType != 0 ? 1 : 0);
        *(p + 102) = (byte)(includeReference != 0 ? 1 : 0);
        RawDocument doc = Module1.Raw(rawFile);
        RawDevice device = doc == null ? null : doc.Current;
        if (device == null || firstScan < 0 || lastScan < firstScan)
        {
            return 0;
        }
        Module1.SetRawFile(specList, rawFile);
        *(int*)(p + 12) = (int)rawFile;
        *(int*)(p + 16) = *(int*)(p + 108) = (int)device.Type;
        *(int*)(p + 8) = *(int*)(p + 112) = device.Number;
        List<RawScanState> kept = new List<RawScanState>();
        foreach (ScanRecord r in device.Scans)
        {
            if (r.Number < firstScan || r.Number > lastScan || Module1.CFilter_Matches(filter, rawFile, r.Number) == 0)
            {
                continue;
            }
            RawScanState s = Module1.Scan(device.GetScan(r.Number));
            if (kept.Count > 0 && ((forceSameType != 0 && s.Index->PacketType != kept[0].Index->PacketType) || (validateRanges != 0 && !SameSegments(s, kept[0]))))
            {
                continue;
            }
            kept.Add(s);
        }
        _fi_scan_index* index = (_fi_scan_index*)Module1.@new((uint)Math.Max(1, kept.Count * sizeof(_fi_scan_index)));
        for (int i = 0; i < kept.Count; i++)
        {
            index[i] = *kept[i].Index;
            index[i].ReferenceAndException = includeReference != 0 ? 1 : 0;
        }
        *(int*)(p + 52) = (int)index;
        *(int*)(p + 44) = kept.Count;
        return 1;
    }

    private static bool SameSegments(RawScanState a, RawScanState b)
    {
        if (a.Segments != b.Segments)
        {
            return false;
        }
        for (int i = 0; i < a.Segments; i++)
        {
            if (a.SegmentLow[i] != b.SegmentLow[i] || a.SegmentHigh[i] != b.SegmentHigh[i])
            {
                return false;
            }
        }
        return true;
    }

    internal static unsafe CspecList* CspecList_Construct(CspecList* specList)
    {
        Module1.CDataObj((CDataObj*)specList);
        Module1.Initialize(specList);
        return specList;
    }

    internal static unsafe void CspecList_Destroy(CspecList* specList)
    {
        Module1.FreeSpecList(specList);
    }
}
