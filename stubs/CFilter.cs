// Stand-in for the missing native engine: the CFilter natives that the managed code calls.
// A CFilter is a block (456 bytes when the managed code allocates it) whose first int is the id of a
// FilterRecord (RawEvents.cs, which also gives the rule a scan event is matched by). ScanFilter.ToCFilter
// fills it through the Set natives; CFilter_Matches tests a scan of a file's current device against it.
using System;
internal partial class Module1
{
    internal static unsafe FilterRecord FilterOf(CFilter* filter)
    {
        FilterRecord f = NativeObjects.Get<FilterRecord>(filter);
        if (f == null)
        {
            throw new InvalidOperationException("not a constructed filter");
        }
        return f;
    }

    internal static unsafe void CFilter_SetActivationOptions(CFilter* filter, int ecd, double ecdValue, int mpd, double mpdValue, int pqd, double pqdValue, int etd, double etdValue, int hcd, double hcdValue)
    {
        Module1.SetActivationOptions(FilterOf(filter), ecd, ecdValue, mpd, mpdValue, pqd, pqdValue, etd, etdValue, hcd, hcdValue);
    }

    // accurate mass, mass precision, mass resolution, meta filters, scan type index, name, locale,
    // compensation voltage count, compensation voltages (what the match rule does not compare is not kept)
    internal static unsafe void CFilter_SetFilterInfo(CFilter* filter, int accurateMass, int massPrecision, double massResolution, uint metaFilters, int scanTypeIndex, char* name, char* locale, int voltageCount, double* voltages)
    {
        FilterRecord f = FilterOf(filter);
        f.Settings[EventFields.AccurateMass] = accurateMass;
        f.MassPrecision = massPrecision;
        f.Settings[EventFields.ScanTypeIndex] = scanTypeIndex;
        f.Name = NativeObjects.Text(name);
    }

    internal static unsafe void CFilter_SetMassRanges(CFilter* filter, int count, double* lows, double* highs)
    {
        Module1.SetMassRanges(FilterOf(filter), count, lows, highs);
    }

    // dependent, wideband, corona, turbo scan, lock, ultra, enhanced, photo ionization, detector, detector value
    internal static unsafe void CFilter_SetOptions(CFilter* filter, int dependent, int wideband, int corona, int turboScan, int lockMass, int ultra, int enhanced, int photoIonization, int detector, double detectorValue)
    {
        Module1.SetOptions(FilterOf(filter), dependent, wideband, corona, turboScan, lockMass, ultra, enhanced, photoIonization, detector, detectorValue);
    }

    // masses, energies, packed energy flags, range validity, first and last masses
    internal static unsafe void CFilter_SetPrecursors(CFilter* filter, int count, double* masses, double* energies, uint* energyFlags, int* rangeValidity, double* firstMasses, double* lastMasses)
    {
        Module1.SetPrecursors(FilterOf(filter), count, masses, energies, energyFlags, null, rangeValidity, firstMasses, lastMasses);
    }

    // analyzer, polarity, scan data, ionization, scan mode, MS order, sector scan, field-free region
    internal static unsafe void CFilter_SetScanType(CFilter* filter, int analyzer, int polarity, int scanData, int ionization, int scanMode, int msOrder, int sectorScan, int fieldFreeRegion)
    {
        Module1.SetScanType(FilterOf(filter), analyzer, polarity, scanData, ionization, scanMode, msOrder, sectorScan, fieldFreeRegion);
    }

    // option, value type, multiplex, parameters A, B, F, R, V, value count, values, valid flags
    internal static unsafe void CFilter_SetSourceFragmentation(CFilter* filter, int option, int valueType, int multiplex, int paramA, int paramB, int paramF, int paramR, int paramV, int valueCount, double* values, int* validFlags)
    {
        FilterRecord f = FilterOf(filter);
        Module1.SetSourceFragmentation(f, option, valueType, multiplex, paramA, paramB, paramF, paramR, paramV, valueCount, values);
        f.SfValid = new int[f.SfValues.Length];
        for (int i = 0; i < f.SfValid.Length; i++)
        {
            f.SfValid[i] = validFlags[i];
        }
    }

    // in-place constructor: a filter that every scan event passes (all settings Any)
    internal static unsafe CFilter* CFilter_Construct(CFilter* filter)
    {
        NativeObjects.Attach(filter, new FilterRecord());
        return filter;
    }

    // destructor (the memory is freed by delete)
    internal static unsafe void CFilter_Destroy(CFilter* filter)
    {
        NativeObjects.Detach(filter);
    }

    // the index-th precursor mass, counting each multiple-activation entry with the mass before it
    internal static unsafe double FilterInterface_GetMassList(CFilter* filter, int index)
    {
        int n = -1;
        foreach (PrecursorRecord p in FilterOf(filter).Precursors)
        {
            if (!p.MultipleActivation && ++n == index)
            {
                return p.Mass;
            }
        }
        return 0.0;
    }

    // the number of distinct precursor masses (multiple-activation entries share the mass before them)
    internal static unsafe int FilterInterface_GetMassListRangeCount(CFilter* filter)
    {
        int n = 0;
        foreach (PrecursorRecord p in FilterOf(filter).Precursors)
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
    internal static unsafe double FilterInterface_GetMassPrecisionEstimate(CFilter* filter)
    {
        return RawEvents.MassTolerance(FilterOf(filter).MassPrecision);
    }

    // 1 when scan scanNumber of the file's current device passes the filter (RawEvents.ScanMatches), else 0
    internal static unsafe int CFilter_Matches(CFilter* filter, CRawfile* rawFile, int scanNumber)
    {
        RawDocument raw = Module1.Raw(rawFile);
        return raw != null && RawEvents.ScanMatches(raw.Current, scanNumber, FilterOf(filter)) ? 1 : 0;
    }
}
