// Stand-in for the missing native engine: the CScanEvent natives that the managed code calls.
// A CScanEvent is a block (260 bytes when the managed code allocates it) whose first int is the id
// of an EventRecord (RawEvents.cs, which also documents the scan-event XML). The Get natives fill
// arrays sized by CScanEvent_GetCounts; the Set natives replace what they name.
using System;
using System.Collections.Generic;
internal partial class Module1
{
    internal static unsafe EventRecord ScanEventOf(CScanEvent* p)
    {
        EventRecord e = NativeObjects.Get<EventRecord>(p);
        if (e == null)
        {
            throw new InvalidOperationException("not a constructed scan event");
        }
        return e;
    }

    // destructor (the memory is freed by delete)
    internal static unsafe void CScanEvent_Destroy(CScanEvent* scanEvent)
    {
        NativeObjects.Detach(scanEvent);
    }

    // in-place constructor: an empty event (the values of a new ScanEvent, valid, accurate mass off)
    internal static unsafe CScanEvent* CScanEvent_Construct(CScanEvent* scanEvent)
    {
        NativeObjects.Attach(scanEvent, new EventRecord());
        return scanEvent;
    }

    internal static unsafe void CScanEvent_GetActivationOptions(CScanEvent* scanEvent, int* ecd, double* ecdValue, int* mpd, double* mpdValue, int* pqd, double* pqdValue, int* etd, double* etdValue, int* hcd, double* hcdValue)
    {
        EventRecord e = ScanEventOf(scanEvent);
        int*[] settings = { ecd, mpd, pqd, etd, hcd };
        double*[] values = { ecdValue, mpdValue, pqdValue, etdValue, hcdValue };
        for (int i = 0; i < 5; i++)
        {
            *settings[i] = e.Settings[EventFields.ECD + i];
            *values[i] = e.Values[EventFields.ECDValue + i];
        }
    }

    // precursors, mass ranges, source fragmentation values, their mass ranges, mass calibrators
    internal static unsafe void CScanEvent_GetCounts(CScanEvent* scanEvent, int* precursorCount, int* massRangeCount, int* sfValueCount, int* sfMassRangeCount, int* calibratorCount)
    {
        EventRecord e = ScanEventOf(scanEvent);
        *precursorCount = e.Precursors.Count;
        *massRangeCount = e.MassRanges.Count;
        *sfValueCount = e.SfValues.Length;
        *sfMassRangeCount = e.SfMassRanges.Count;
        *calibratorCount = e.Calibrators.Length;
    }

    // valid, custom, accurate mass, scan type index, mass calibrators
    internal static unsafe void CScanEvent_GetEventInfo(CScanEvent* scanEvent, int* valid, int* custom, int* accurateMass, int* scanTypeIndex, double* calibrators)
    {
        EventRecord e = ScanEventOf(scanEvent);
        *valid = e.Settings[EventFields.Valid];
        *custom = e.Settings[EventFields.Custom];
        *accurateMass = e.Settings[EventFields.AccurateMass];
        *scanTypeIndex = e.Settings[EventFields.ScanTypeIndex];
        for (int i = 0; i < e.Calibrators.Length; i++)
        {
            calibrators[i] = e.Calibrators[i];
        }
    }

    internal static unsafe void CScanEvent_GetMassRanges(CScanEvent* scanEvent, double* lows, double* highs)
    {
        EventFields.WriteRanges(ScanEventOf(scanEvent).MassRanges, lows, highs);
    }

    internal static unsafe char* CScanEvent_GetName(CScanEvent* scanEvent)
    {
        return NativeObjects.Chars(ScanEventOf(scanEvent).Name);
    }

    // dependent, wideband, corona, turbo scan, lock, ultra, enhanced, photo ionization, detector, detector value
    internal static unsafe void CScanEvent_GetOptions(CScanEvent* scanEvent, int* dependent, int* wideband, int* corona, int* turboScan, int* lockType, int* ultra, int* enhanced, int* photoIonization, int* detector, double* detectorValue)
    {
        EventRecord e = ScanEventOf(scanEvent);
        int*[] settings = { dependent, wideband, corona, turboScan, lockType, ultra, enhanced, photoIonization, detector };
        for (int i = 0; i < settings.Length; i++)
        {
            *settings[i] = e.Settings[EventFields.Dependent + i];
        }
        *detectorValue = e.Values[EventFields.DetectorValue];
    }

    // masses, energies, packed energy flags, isolation widths, range validity, first and last masses
    internal static unsafe void CScanEvent_GetPrecursors(CScanEvent* scanEvent, double* masses, double* energies, uint* flags, double* widths, int* validity, double* first, double* last)
    {
        List<PrecursorRecord> list = ScanEventOf(scanEvent).Precursors;
        for (int i = 0; i < list.Count; i++)
        {
            masses[i] = list[i].Mass;
            energies[i] = list[i].Energy;
            flags[i] = list[i].EnergyValidEx;
            widths[i] = list[i].IsolationWidth;
            validity[i] = list[i].RangeValidity;
            first[i] = list[i].FirstMass;
            last[i] = list[i].LastMass;
        }
    }

    // analyzer, polarity, scan data, ionization, scan mode, MS order, sector scan, field-free region
    internal static unsafe void CScanEvent_GetScanType(CScanEvent* scanEvent, int* massAnalyzer, int* polarity, int* scanData, int* ionizationMode, int* scanMode, int* msOrder, int* sectorScan, int* fieldFreeRegion)
    {
        EventRecord e = ScanEventOf(scanEvent);
        int*[] settings = { massAnalyzer, polarity, scanData, ionizationMode, scanMode, msOrder, sectorScan, fieldFreeRegion };
        for (int i = 0; i < settings.Length; i++)
        {
            *settings[i] = e.Settings[EventFields.MassAnalyzer + i];
        }
    }

    // option, value type, multiplex, parameters A, B, F, R, V, values
    internal static unsafe void CScanEvent_GetSourceFragmentation(CScanEvent* scanEvent, int* sfOption, int* sfValueType, int* sfMultiplex, int* sfParamA, int* sfParamB, int* sfParamF, int* sfParamR, int* sfParamV, double* sfValues)
    {
        EventRecord e = ScanEventOf(scanEvent);
        int*[] settings = { sfOption, sfValueType, sfMultiplex, sfParamA, sfParamB, sfParamF, sfParamR, sfParamV };
        for (int i = 0; i < settings.Length; i++)
        {
            *settings[i] = e.Settings[EventFields.SfOption + i];
        }
        for (int i = 0; i < e.SfValues.Length; i++)
        {
            sfValues[i] = e.SfValues[i];
        }
    }

    internal static unsafe void CScanEvent_GetSourceFragmentationMassRanges(CScanEvent* scanEvent, double* lows, double* highs)
    {
        EventFields.WriteRanges(ScanEventOf(scanEvent).SfMassRanges, lows, highs);
    }

    internal static unsafe void CScanEvent_SetActivationOptions(CScanEvent* scanEvent, int ecd, double ecdValue, int mpd, double mpdValue, int pqd, double pqdValue, int etd, double etdValue, int hcd, double hcdValue)
    {
        Module1.SetActivationOptions(ScanEventOf(scanEvent), ecd, ecdValue, mpd, mpdValue, pqd, pqdValue, etd, etdValue, hcd, hcdValue);
    }

    // valid, custom, accurate mass, scan type index, name, calibrator count, calibrators
    internal static unsafe void CScanEvent_SetEventInfo(CScanEvent* scanEvent, int valid, int custom, int accurateMass, int scanTypeIndex, char* name, int calibratorCount, double* calibrators)
    {
        EventRecord e = ScanEventOf(scanEvent);
        e.Settings[EventFields.Valid] = valid != 0 ? 1 : 0;
        e.Settings[EventFields.Custom] = custom != 0 ? 1 : 0;
        e.Settings[EventFields.AccurateMass] = accurateMass;
        e.Settings[EventFields.ScanTypeIndex] = scanTypeIndex;
        e.Name = NativeObjects.Text(name);
        e.Calibrators = EventFields.Doubles(calibratorCount, calibrators);
    }

    internal static unsafe void CScanEvent_SetMassRanges(CScanEvent* scanEvent, int count, double* lows, double* highs)
    {
        Module1.SetMassRanges(ScanEventOf(scanEvent), count, lows, highs);
    }

    internal static unsafe void CScanEvent_SetOptions(CScanEvent* scanEvent, int dependent, int wideband, int corona, int turboScan, int lockType, int ultra, int enhanced, int photoIonization, int detector, double detectorValue)
    {
        Module1.SetOptions(ScanEventOf(scanEvent), dependent, wideband, corona, turboScan, lockType, ultra, enhanced, photoIonization, detector, detectorValue);
    }

    internal static unsafe void CScanEvent_SetPrecursors(CScanEvent* scanEvent, int count, double* masses, double* energies, uint* flags, double* widths, int* validity, double* first, double* last)
    {
        Module1.SetPrecursors(ScanEventOf(scanEvent), count, masses, energies, flags, widths, validity, first, last);
    }

    internal static unsafe void CScanEvent_SetScanType(CScanEvent* scanEvent, int massAnalyzer, int polarity, int scanData, int ionizationMode, int scanMode, int msOrder, int sectorScan, int fieldFreeRegion)
    {
        Module1.SetScanType(ScanEventOf(scanEvent), massAnalyzer, polarity, scanData, ionizationMode, scanMode, msOrder, sectorScan, fieldFreeRegion);
    }

    internal static unsafe void CScanEvent_SetSourceFragmentation(CScanEvent* scanEvent, int sfOption, int sfValueType, int sfMultiplex, int sfParamA, int sfParamB, int sfParamF, int sfParamR, int sfParamV, int sfCount, double* sfValues)
    {
        Module1.SetSourceFragmentation(ScanEventOf(scanEvent), sfOption, sfValueType, sfMultiplex, sfParamA, sfParamB, sfParamF, sfParamR, sfParamV, sfCount, sfValues);
    }

    internal static unsafe void CScanEvent_SetSourceFragmentationMassRanges(CScanEvent* scanEvent, int count, double* lows, double* highs)
    {
        ScanEventOf(scanEvent).SfMassRanges = EventFields.Ranges(count, lows, highs);
    }

    internal static unsafe void SetActivationOptions(EventFields e, int ecd, double ecdValue, int mpd, double mpdValue, int pqd, double pqdValue, int etd, double etdValue, int hcd, double hcdValue)
    {
        int[] settings = { ecd, mpd, pqd, etd, hcd };
        double[] values = { ecdValue, mpdValue, pqdValue, etdValue, hcdValue };
        for (int i = 0; i < 5; i++)
        {
            e.Settings[EventFields.ECD + i] = settings[i];
            e.Values[EventFields.ECDValue + i] = values[i];
        }
    }

    // dependent, wideband, corona, turbo scan, lock, ultra, enhanced, photo ionization, detector, detector value
    internal static unsafe void SetOptions(EventFields e, int dependent, int wideband, int corona, int turboScan, int lockType, int ultra, int enhanced, int photoIonization, int detector, double detectorValue)
    {
        int[] settings = { dependent, wideband, corona, turboScan, lockType, ultra, enhanced, photoIonization, detector };
        Array.Copy(settings, 0, e.Settings, EventFields.Dependent, settings.Length);
        e.Values[EventFields.DetectorValue] = detectorValue;
    }

    // analyzer, polarity, scan data, ionization, scan mode, MS order, sector scan, field-free region
    internal static unsafe void SetScanType(EventFields e, int massAnalyzer, int polarity, int scanData, int ionizationMode, int scanMode, int msOrder, int sectorScan, int fieldFreeRegion)
    {
        int[] settings = { massAnalyzer, polarity, scanData, ionizationMode, scanMode, msOrder, sectorScan, fieldFreeRegion };
        Array.Copy(settings, 0, e.Settings, EventFields.MassAnalyzer, settings.Length);
    }

    internal static unsafe void SetMassRanges(EventFields e, int count, double* lows, double* highs)
    {
        e.MassRanges = EventFields.Ranges(count, lows, highs);
    }

    // masses, energies, packed energy flags, isolation widths (null: none), range validity, first and last masses
    internal static unsafe void SetPrecursors(EventFields e, int n, double* masses, double* energies, uint* flags, double* widths, int* validity, double* first, double* last)
    {
        List<PrecursorRecord> list = new List<PrecursorRecord>();
        for (int i = 0; i < n; i++)
        {
            PrecursorRecord p = new PrecursorRecord();
            p.Mass = masses[i];
            p.Energy = energies[i];
            p.EnergyValidEx = flags[i];
            p.IsolationWidth = widths == null ? 0.0 : widths[i];
            p.RangeValidity = validity[i] < 0 ? -1 : (validity[i] != 0 ? 1 : 0);
            p.FirstMass = first[i];
            p.LastMass = last[i];
            list.Add(p);
        }
        e.Precursors = list;
    }

    // option, value type, multiplex, parameters A, B, F, R, V, value count, values
    internal static unsafe void SetSourceFragmentation(EventFields e, int sfOption, int sfValueType, int sfMultiplex, int sfParamA, int sfParamB, int sfParamF, int sfParamR, int sfParamV, int sfCount, double* sfValues)
    {
        int[] settings = { sfOption, sfValueType, sfMultiplex, sfParamA, sfParamB, sfParamF, sfParamR, sfParamV };
        Array.Copy(settings, 0, e.Settings, EventFields.SfOption, settings.Length);
        e.SfValues = EventFields.Doubles(sfCount, sfValues);
    }
}
