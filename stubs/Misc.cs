// Stand-in for the missing native engine: the Misc natives that the managed code calls.
using System;
internal partial class Module1
{
    // a number as text: a2 decimals (none when negative), fixed or, when a4, scientific as C's %e
    // writes it (mantissa, 'e', sign, at least two exponent digits); then padded with blanks to width
    // a1 (AlignRight on the left, AlignLeft on the right), then trimmed (TrimLeft, TrimRight). So
    // AlignNone (AlignLeft + TrimRight) gives the bare number.
    internal static unsafe string StringFormat_Format(double a0, int a1, int a2, StringUtilities.StringFormat.FormatFlags a3, bool a4)
    {
        System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
        int decimals = Math.Max(a2, 0);
        string text;
        if (double.IsNaN(a0) || double.IsInfinity(a0))
        {
            text = a0.ToString(c);
        }
        else if (a4)
        {
            string e = a0.ToString("E" + decimals, c);
            int at = e.IndexOf('E');
            int exponent = int.Parse(e.Substring(at + 1), System.Globalization.NumberStyles.AllowLeadingSign, c);
            text = e.Substring(0, at) + "e" + (exponent < 0 ? "-" : "+") + Math.Abs(exponent).ToString("00", c);
        }
        else
        {
            text = a0.ToString("F" + decimals, c);
        }
        if (text.Length < a1)
        {
            if ((a3 & StringUtilities.StringFormat.FormatFlags.AlignRight) != 0)
            {
                text = text.PadLeft(a1);
            }
            else if ((a3 & StringUtilities.StringFormat.FormatFlags.AlignLeft) != 0)
            {
                text = text.PadRight(a1);
            }
        }
        if ((a3 & StringUtilities.StringFormat.FormatFlags.TrimLeft) != 0)
        {
            text = text.TrimStart(' ');
        }
        if ((a3 & StringUtilities.StringFormat.FormatFlags.TrimRight) != 0)
        {
            text = text.TrimEnd(' ');
        }
        return text;
    }

    internal static unsafe CRunHeader* CRunHeader_Create()
    {
        RunHeaderState state = new RunHeaderState();
        state.Record = RunHeaderFields.New();
        state.OwnsRecord = true;
        return (CRunHeader*)NativeObjects.New(state, 4u);
    }

    internal static unsafe double expectedRunTime(CRunHeader* a0)
    {
        return *(double*)((byte*)Module1.RecordOf(a0) + 3720);
    }

    internal static unsafe CMethodStg* getInstrumentMethod(CMethodContainer* a0)
    {
        return RawMethods.Storage(a0);
    }

    internal static unsafe int getNumScanEvents(CRunHeader* a0)
    {
        // the number of spectra in the first..last range of the run header
        runheader* r = Module1.RecordOf(a0);
        return r->LastSpectrum >= r->FirstSpectrum && r->FirstSpectrum > 0 ? r->LastSpectrum - r->FirstSpectrum + 1 : 0;
    }

    internal static unsafe runheader* GetRunHeader(CVirtualData* a0)
    {
        return Module1.getVirtualDataRunheader(a0);
    }

    internal static unsafe runheader* getRunheaderFromDescriptor(CRunHeader* a0)
    {
        return Module1.RecordOf(a0);
    }

    internal static unsafe char* GetString16(ATL.ew* a0)
    {
        // a string object is its own zero-terminated UTF-16 buffer (see CInstID.cs)
        return (char*)a0;
    }

    internal static unsafe int IsCentroidScan(int a0)
    {
        return a0 == ScanPacketTypes.Centroid ? 1 : 0;
    }

    internal static unsafe int massPrecision(CRunHeader* a0)
    {
        return *(int*)((byte*)Module1.RecordOf(a0) + 7404);
    }

    internal static unsafe double massResolution(CRunHeader* a0)
    {
        return *(double*)((byte*)Module1.RecordOf(a0) + 3712);
    }

    internal static unsafe int numberOfStatusLogRecords(CRunHeader* a0)
    {
        return *(int*)((byte*)Module1.RecordOf(a0) + 16);
    }

    internal static unsafe int numErrorLogRecords(CRunHeader* a0)
    {
        return *(int*)((byte*)Module1.RecordOf(a0) + 20);
    }

    internal static unsafe int numTrailerRecords(CRunHeader* a0)
    {
        return *(int*)((byte*)Module1.RecordOf(a0) + 7380);
    }

    internal static unsafe int numTuneRecords(CRunHeader* a0)
    {
        return *(int*)((byte*)Module1.RecordOf(a0) + 7384);
    }

    internal static unsafe int versionNumber(IPreference* a0)
    {
        // the preference interface of a file is its CBaseIO block (see CBaseIO.cs)
        return Module1.BaseIO((CBaseIO*)a0).Version;
    }

    internal static unsafe ThermoFisher.Foundation.IO.InstrumentType virtualDeviceType(CRunHeader* a0)
    {
        return (ThermoFisher.Foundation.IO.InstrumentType)(*(int*)((byte*)Module1.RecordOf(a0) + RunHeaderFields.DeviceTypeOffset));
    }

    internal static unsafe int virtualDeviceTypeIndex(CRunHeader* a0)
    {
        return *(int*)((byte*)Module1.RecordOf(a0) + RunHeaderFields.DeviceIndexOffset);
    }
}
