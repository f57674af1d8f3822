// Stand-in for the missing native engine: the CFilter natives that the managed code calls.
// A CFilter is a block (456 bytes when the managed code allocates it) whose first int is the id of a
// FilterRecord (RawEvents.cs, which also gives the rule a scan event is matched by). ScanFilter.ToCFilter
// fills it through the Set natives; CFilter_Matches tests a scan of a file's current device against it.
using System;
internal partial class Module1
{
    internal static unsafe FilterRecord FilterOf(CFilter* p)
    {
        FilterRecord f = NativeObjects.Get<FilterRecord>(p);
        if (f == null)
        {
            throw new InvalidOperationException("not a constructed filter");
        }
        return f;
    }

    internal static unsafe void CFilter_SetActivationOptions(CFilter* a0, int a1, double a2, int a3, double a4, int a5, double a6, int a7, double a8, int a9, double a10)
    {
        Module1.SetActivationOptions(FilterOf(a0), a1, a2, a3, a4, a5, a6, a7, a8, a9, a10);
    }

    // accurate mass, mass precision, mass resolution, meta filters, scan type index, name, locale,
    // compensation voltage count, compensation voltages (what the match rule does not compare is not kept)
    internal static unsafe void CFilter_SetFilterInfo(CFilter* a0, int a1, int a2, double a3, uint a4, int a5, char* a6, char* a7, int a8, double* a9)
    {
        FilterRecord f = FilterOf(a0);
        f.Settings[EventFields.AccurateMass] = a1;
        f.MassPrecision = a2;
        f.Settings[EventFields.ScanTypeIndex] = a5;
        f.Name = NativeObjects.Text(a6);
    }

    internal static unsafe void CFilter_SetMassRanges(CFilter* a0, int a1, double* a2, double* a3)
    {
        Module1.SetMassRanges(FilterOf(a0), a1, a2, a3);
    }

    // dependent, wideband, corona, turbo scan, lock, ultra, enhanced, photo ionization, detector, detector value
    internal static unsafe void CFilter_SetOptions(CFilter* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, double a10)
    {
        Module1.SetOptions(FilterOf(a0), a1, a2, a3, a4, a5, a6, a7, a8, a9, a10);
    }

    // masses, energies, packed energy flags, range validity, first and last masses
    internal static unsafe void CFilter_SetPrecursors(CFilter* a0, int a1, double* a2, double* a3, uint* a4, int* a5, double* a6, double* a7)
    {
        Module1.SetPrecursors(FilterOf(a0), a1, a2, a3, a4, null, a5, a6, a7);
    }

    // analyzer, polarity, scan data, ionization, scan mode, MS order, sector scan, field-free region
    internal static unsafe void CFilter_SetScanType(CFilter* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8)
    {
        Module1.SetScanType(FilterOf(a0), a1, a2, a3, a4, a5, a6, a7, a8);
    }

    // option, value type, multiplex, parameters A, B, F, R, V, value count, values, valid flags
    internal static unsafe void CFilter_SetSourceFragmentation(CFilter* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, double* a10, int* a11)
    {
        FilterRecord f = FilterOf(a0);
        Module1.SetSourceFragmentation(f, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10);
        f.SfValid = new int[f.SfValues.Length];
        for (int i = 0; i < f.SfValid.Length; i++)
        {
            f.SfValid[i] = a11[i];
        }
    }

    // in-place constructor: a filter that every scan event passes (all settings Any)
    internal static unsafe CFilter* CFilter_Construct(CFilter* a0)
    {
        NativeObjects.Attach(a0, new FilterRecord());
        return a0;
    }

    // destructor (the memory is freed by delete)
    internal static unsafe void CFilter_Destroy(CFilter* a0)
    {
        NativeObjects.Detach(a0);
    }

    // the a1-th precursor mass, counting each multiple-activation entry with the mass before it
    internal static unsafe double FilterInterface_GetMassList(CFilter* a0, int a1)
    {
        int n = -1;
        foreach (PrecursorRecord p in FilterOf(a0).Precursors)
        {
            if (!p.MultipleActivation && ++n == a1)
            {
                return p.Mass;
            }
        }
        return 0.0;
    }

    // the number of distinct precursor masses (multiple-activation entries share the mass before them)
    internal static unsafe int FilterInterface_GetMassListRangeCount(CFilter* a0)
    {
        int n = 0;
        foreach (PrecursorRecord p in FilterOf(a0).Precursors)
        {
            if (!p.MultipleActivation)
            {
                n++;
            }
        }
        return n;
    }

    // the tolerance precursor masses are matched with: half a unit in the filter's last mass decimal
    // place, 0.5 when the filter's mass precision is not set
    internal static unsafe double FilterInterface_GetMassPrecisionEstimate(CFilter* a0)
    {
        return RawEvents.MassTolerance(FilterOf(a0).MassPrecision);
    }

    // 1 when scan a2 of the file's current device passes the filter (RawEvents.ScanMatches), else 0
    internal static unsafe int CFilter_Matches(CFilter* a0, CRawfile* a1, int a2)
    {
        RawDocument raw = Module1.Raw(a1);
        return raw != null && RawEvents.ScanMatches(raw.Current, a2, FilterOf(a0)) ? 1 : 0;
    }
}
