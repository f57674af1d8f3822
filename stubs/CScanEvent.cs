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
    internal static unsafe void CScanEvent_Destroy(CScanEvent* a0)
    {
        NativeObjects.Detach(a0);
    }

    // in-place constructor: an empty event (the values of a new ScanEvent, valid, accurate mass off)
    internal static unsafe CScanEvent* CScanEvent_Construct(CScanEvent* a0)
    {
        NativeObjects.Attach(a0, new EventRecord());
        return a0;
    }

    internal static unsafe void CScanEvent_GetActivationOptions(CScanEvent* a0, int* a1, double* a2, int* a3, double* a4, int* a5, double* a6, int* a7, double* a8, int* a9, double* a10)
    {
        EventRecord e = ScanEventOf(a0);
        int*[] settings = { a1, a3, a5, a7, a9 };
        double*[] values = { a2, a4, a6, a8, a10 };
        for (int i = 0; i < 5; i++)
        {
            *settings[i] = e.Settings[EventFields.ECD + i];
            *values[i] = e.Values[EventFields.ECDValue + i];
        }
    }

    // precursors, mass ranges, source fragmentation values, their mass ranges, mass calibrators
    internal static unsafe void CScanEvent_GetCounts(CScanEvent* a0, int* a1, int* a2, int* a3, int* a4, int* a5)
    {
        EventRecord e = ScanEventOf(a0);
        *a1 = e.Precursors.Count;
        *a2 = e.MassRanges.Count;
        *a3 = e.SfValues.Length;
        *a4 = e.SfMassRanges.Count;
        *a5 = e.Calibrators.Length;
    }

    // valid, custom, accurate mass, scan type index, mass calibrators
    internal static unsafe void CScanEvent_GetEventInfo(CScanEvent* a0, int* a1, int* a2, int* a3, int* a4, double* a5)
    {
        EventRecord e = ScanEventOf(a0);
        *a1 = e.Settings[EventFields.Valid];
        *a2 = e.Settings[EventFields.Custom];
        *a3 = e.Settings[EventFields.AccurateMass];
        *a4 = e.Settings[EventFields.ScanTypeIndex];
        for (int i = 0; i < e.Calibrators.Length; i++)
        {
            a5[i] = e.Calibrators[i];
        }
    }

    internal static unsafe void CScanEvent_GetMassRanges(CScanEvent* a0, double* a1, double* a2)
    {
        EventFields.WriteRanges(ScanEventOf(a0).MassRanges, a1, a2);
    }

    internal static unsafe char* CScanEvent_GetName(CScanEvent* a0)
    {
        return NativeObjects.Chars(ScanEventOf(a0).Name);
    }

    // dependent, wideband, corona, turbo scan, lock, ultra, enhanced, photo ionization, detector, detector value
    internal static unsafe void CScanEvent_GetOptions(CScanEvent* a0, int* a1, int* a2, int* a3, int* a4, int* a5, int* a6, int* a7, int* a8, int* a9, double* a10)
    {
        EventRecord e = ScanEventOf(a0);
        int*[] settings = { a1, a2, a3, a4, a5, a6, a7, a8, a9 };
        for (int i = 0; i < settings.Length; i++)
        {
            *settings[i] = e.Settings[EventFields.Dependent + i];
        }
        *a10 = e.Values[EventFields.DetectorValue];
    }

    // masses, energies, packed energy flags, isolation widths, range validity, first and last masses
    internal static unsafe void CScanEvent_GetPrecursors(CScanEvent* a0, double* a1, double* a2, uint* a3, double* a4, int* a5, double* a6, double* a7)
    {
        List<PrecursorRecord> list = ScanEventOf(a0).Precursors;
        for (int i = 0; i < list.Count; i++)
        {
            a1[i] = list[i].Mass;
            a2[i] = list[i].Energy;
            a3[i] = list[i].EnergyValidEx;
            a4[i] = list[i].IsolationWidth;
            a5[i] = list[i].RangeValidity;
            a6[i] = list[i].FirstMass;
            a7[i] = list[i].LastMass;
        }
    }

    // analyzer, polarity, scan data, ionization, scan mode, MS order, sector scan, field-free region
    internal static unsafe void CScanEvent_GetScanType(CScanEvent* a0, int* a1, int* a2, int* a3, int* a4, int* a5, int* a6, int* a7, int* a8)
    {
        EventRecord e = ScanEventOf(a0);
        int*[] settings = { a1, a2, a3, a4, a5, a6, a7, a8 };
        for (int i = 0; i < settings.Length; i++)
        {
            *settings[i] = e.Settings[EventFields.MassAnalyzer + i];
        }
    }

    // option, value type, multiplex, parameters A, B, F, R, V, values
    internal static unsafe void CScanEvent_GetSourceFragmentation(CScanEvent* a0, int* a1, int* a2, int* a3, int* a4, int* a5, int* a6, int* a7, int* a8, double* a9)
    {
        EventRecord e = ScanEventOf(a0);
        int*[] settings = { a1, a2, a3, a4, a5, a6, a7, a8 };
        for (int i = 0; i < settings.Length; i++)
        {
            *settings[i] = e.Settings[EventFields.SfOption + i];
        }
        for (int i = 0; i < e.SfValues.Length; i++)
        {
            a9[i] = e.SfValues[i];
        }
    }

    internal static unsafe void CScanEvent_GetSourceFragmentationMassRanges(CScanEvent* a0, double* a1, double* a2)
    {
        EventFields.WriteRanges(ScanEventOf(a0).SfMassRanges, a1, a2);
    }

    internal static unsafe void CScanEvent_SetActivationOptions(CScanEvent* a0, int a1, double a2, int a3, double a4, int a5, double a6, int a7, double a8, int a9, double a10)
    {
        Module1.SetActivationOptions(ScanEventOf(a0), a1, a2, a3, a4, a5, a6, a7, a8, a9, a10);
    }

    // valid, custom, accurate mass, scan type index, name, calibrator count, calibrators
    internal static unsafe void CScanEvent_SetEventInfo(CScanEvent* a0, int a1, int a2, int a3, int a4, char* a5, int a6, double* a7)
    {
        EventRecord e = ScanEventOf(a0);
        e.Settings[EventFields.Valid] = a1 != 0 ? 1 : 0;
        e.Settings[EventFields.Custom] = a2 != 0 ? 1 : 0;
        e.Settings[EventFields.AccurateMass] = a3;
        e.Settings[EventFields.ScanTypeIndex] = a4;
        e.Name = NativeObjects.Text(a5);
        e.Calibrators = EventFields.Doubles(a6, a7);
    }

    internal static unsafe void CScanEvent_SetMassRanges(CScanEvent* a0, int a1, double* a2, double* a3)
    {
        Module1.SetMassRanges(ScanEventOf(a0), a1, a2, a3);
    }

    internal static unsafe void CScanEvent_SetOptions(CScanEvent* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, double a10)
    {
        Module1.SetOptions(ScanEventOf(a0), a1, a2, a3, a4, a5, a6, a7, a8, a9, a10);
    }

    internal static unsafe void CScanEvent_SetPrecursors(CScanEvent* a0, int a1, double* a2, double* a3, uint* a4, double* a5, int* a6, double* a7, double* a8)
    {
        Module1.SetPrecursors(ScanEventOf(a0), a1, a2, a3, a4, a5, a6, a7, a8);
    }

    internal static unsafe void CScanEvent_SetScanType(CScanEvent* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8)
    {
        Module1.SetScanType(ScanEventOf(a0), a1, a2, a3, a4, a5, a6, a7, a8);
    }

    internal static unsafe void CScanEvent_SetSourceFragmentation(CScanEvent* a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, double* a10)
    {
        Module1.SetSourceFragmentation(ScanEventOf(a0), a1, a2, a3, a4, a5, a6, a7, a8, a9, a10);
    }

    internal static unsafe void CScanEvent_SetSourceFragmentationMassRanges(CScanEvent* a0, int a1, double* a2, double* a3)
    {
        ScanEventOf(a0).SfMassRanges = EventFields.Ranges(a1, a2, a3);
    }

    internal static unsafe void SetActivationOptions(EventFields e, int a1, double a2, int a3, double a4, int a5, double a6, int a7, double a8, int a9, double a10)
    {
        int[] settings = { a1, a3, a5, a7, a9 };
        double[] values = { a2, a4, a6, a8, a10 };
        for (int i = 0; i < 5; i++)
        {
            e.Settings[EventFields.ECD + i] = settings[i];
            e.Values[EventFields.ECDValue + i] = values[i];
        }
    }

    // dependent, wideband, corona, turbo scan, lock, ultra, enhanced, photo ionization, detector, detector value
    internal static unsafe void SetOptions(EventFields e, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, double a10)
    {
        int[] settings = { a1, a2, a3, a4, a5, a6, a7, a8, a9 };
        Array.Copy(settings, 0, e.Settings, EventFields.Dependent, settings.Length);
        e.Values[EventFields.DetectorValue] = a10;
    }

    // analyzer, polarity, scan data, ionization, scan mode, MS order, sector scan, field-free region
    internal static unsafe void SetScanType(EventFields e, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8)
    {
        int[] settings = { a1, a2, a3, a4, a5, a6, a7, a8 };
        Array.Copy(settings, 0, e.Settings, EventFields.MassAnalyzer, settings.Length);
    }

    internal static unsafe void SetMassRanges(EventFields e, int a1, double* a2, double* a3)
    {
        e.MassRanges = EventFields.Ranges(a1, a2, a3);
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
    internal static unsafe void SetSourceFragmentation(EventFields e, int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8, int a9, double* a10)
    {
        int[] settings = { a1, a2, a3, a4, a5, a6, a7, a8 };
        Array.Copy(settings, 0, e.Settings, EventFields.SfOption, settings.Length);
        e.SfValues = EventFields.Doubles(a9, a10);
    }
}
