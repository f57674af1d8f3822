// Stand-in for the missing native engine: the Misc natives that the managed code calls.
using System;
internal partial class Module1
{
    // a number as text: precision decimals (none when negative), fixed or, when scientific, scientific
    // as C's %e writes it (mantissa, 'e', sign, at least two exponent digits); then padded with blanks
    // to width (AlignRight on the left, AlignLeft on the right), then trimmed (TrimLeft, TrimRight). So
    // AlignNone (AlignLeft + TrimRight) gives the bare number.
    internal static unsafe string StringFormat_Format(double number, int width, int precision, StringUtilities.StringFormat.FormatFlags flags, bool scientific)
    {
        System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
        int decimals = Math.Max(precision, 0);
        string text;
        if (double.IsNaN(number) || double.IsInfinity(number))
        {
            text = number.ToString(c);
        }
        else if (scientific)
        {
            string e = number.ToString("E" + decimals, c);
            int at = e.IndexOf('E');
            int exponent = int.Parse(e.Substring(at + 1), System.Globalization.NumberStyles.AllowLeadingSign, c);
            text = e.Substring(0, at) + "e" + (exponent < 0 ? "-" : "+") + Math.Abs(exponent).ToString("00", c);
        }
        else
        {
            text = number.ToString("F" + decimals, c);
        }
        if (text.Length < width)
        {
            if ((flags & StringUtilities.StringFormat.FormatFlags.AlignRight) != 0)
            {
                text = text.PadLeft(width);
            }
            else if ((flags & StringUtilities.StringFormat.FormatFlags.AlignLeft) != 0)
            {
                text = text.PadRight(width);
            }
        }
        if ((flags & StringUtilities.StringFormat.FormatFlags.TrimLeft) != 0)
        {
            text = text.TrimStart(' ');
        }
        if ((flags & StringUtilities.StringFormat.FormatFlags.TrimRight) != 0)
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

    internal static unsafe double expectedRunTime(CRunHeader* descriptor)
    {
        return *(double*)((byte*)Module1.RecordOf(descriptor) + 3720);
    }

    internal static unsafe CMethodStg* getInstrumentMethod(CMethodContainer* container)
    {
        return RawMethods.Storage(container);
    }

    internal static unsafe int getNumScanEvents(CRunHeader* descriptor)
    {
        // the number of spectra in the first..last range of the run header
        runheader* r = Module1.RecordOf(descriptor);
        return r->LastSpectrum >= r->FirstSpectrum && r->FirstSpectrum > 0 ? r->LastSpectrum - r->FirstSpectrum + 1 : 0;
    }

    internal static unsafe runheader* GetRunHeader(CVirtualData* virtualData)
    {
        return Module1.getVirtualDataRunheader(virtualData);
    }

    internal static unsafe runheader* getRunheaderFromDescriptor(CRunHeader* descriptor)
    {
        return Module1.RecordOf(descriptor);
    }

    internal static unsafe char* GetString16(ATL.ew* text)
    {
        // a string object is its own zero-terminated UTF-16 buffer (see CInstID.cs)
        return (char*)text;
    }

    internal static unsafe int IsCentroidScan(int packetType)
    {
        return packetType == ScanPacketTypes.Centroid ? 1 : 0;
    }

    internal static unsafe int massPrecision(CRunHeader* descriptor)
    {
        return *(int*)((byte*)Module1.RecordOf(descriptor) + 7404);
    }

    internal static unsafe double massResolution(CRunHeader* descriptor)
    {
        return *(double*)((byte*)Module1.RecordOf(descriptor) + 3712);
    }

    internal static unsafe int numberOfStatusLogRecords(CRunHeader* descriptor)
    {
        return *(int*)((byte*)Module1.RecordOf(descriptor) + 16);
    }

    internal static unsafe int numErrorLogRecords(CRunHeader* descriptor)
    {
        return *(int*)((byte*)Module1.RecordOf(descriptor) + 20);
    }

    internal static unsafe int numTrailerRecords(CRunHeader* descriptor)
    {
        return *(int*)((byte*)Module1.RecordOf(descriptor) + 7380);
    }

    internal static unsafe int numTuneRecords(CRunHeader* descriptor)
    {
        return *(int*)((byte*)Module1.RecordOf(descriptor) + 7384);
    }

    internal static unsafe int versionNumber(IPreference* preference)
    {
        // the preference interface of a file is its CBaseIO block (see CBaseIO.cs)
        return Module1.BaseIO((CBaseIO*)preference).Version;
    }

    internal static unsafe ThermoFisher.Foundation.IO.InstrumentType virtualDeviceType(CRunHeader* descriptor)
    {
        return (ThermoFisher.Foundation.IO.InstrumentType)(*(int*)((byte*)Module1.RecordOf(descriptor) + RunHeaderFields.DeviceTypeOffset));
    }

    internal static unsafe int virtualDeviceTypeIndex(CRunHeader* descriptor)
    {
        return *(int*)((byte*)Module1.RecordOf(descriptor) + RunHeaderFields.DeviceIndexOffset);
    }
}
