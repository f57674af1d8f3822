/*
 * Tests chromatogram extraction from one fixture raw file. Each test opens one device of the file,
 * builds trace settings, requests the chromatogram data and checks its times, intensities, scan
 * numbers and base peaks. Open and Settings build the inputs, and Ms wraps the mass-spectrometer
 * case that most tests use. Each Ms call opens and disposes its own file, so the returned data is
 * read after that file is closed. The expected numbers come from the fixture's three MS scans and
 * from two scans on each of the other device types.
 */
using ThermoFisher.Foundation.IO;
using Xunit;

public class ChromatogramTests
{
    private static RawFile Open(InstrumentType device)
    {
        // The device type goes to the shared fixture loader; every caller wraps the returned file
        // in a using block, so it is disposed after each test.
        return TestFiles.Open("chro", "chro.raw", device);
    }

    /// <summary>
    /// The ranges come as flat pairs of low and high values: (95, 105, 145, 155) gives two ranges,
    /// 95–105 and 145–155. Because the count is the integer half of the length, an odd trailing
    /// value is dropped.
    /// </summary>
    private static ChromatogramSettings Settings(ChromatogramSettings.TraceType trace, params double[] ranges)
    {
        ChromatogramSettings s = new ChromatogramSettings(trace);
        // The count is set before the loop writes the ranges by index; with no values it is 0 and
        // no range is written.
        s.MassRangeCount = ranges.Length / 2;
        for (int i = 0; i < s.MassRangeCount; i++)
        {
            s.SetMassRange(i, new Range(ranges[2 * i], ranges[2 * i + 1]));
        }
        return s;
    }

    /// <summary>
    /// The first trace of the chromatogram of the MS device.
    /// </summary>
    private static ChromatogramData Ms(ChromatogramSettings s, int first = -1, int last = -1)
    {
        using (RawFile raw = Open(InstrumentType.MassSpec))
        {
            // With the default first and last of -1 the tests see all three scans, while 2 and 3
            // restrict the trace to those scans.
            return raw.GetChromatogramData(new[] { s }, first, last);
        }
    }

    // TIC: each scan's summed intensity at its retention time, with its number and base peak;
    // reference and exception peaks are left out.
    [Fact]
    public void TicSumsEachScan()
    {
        ChromatogramData d = Ms(Settings(ChromatogramSettings.TraceType.TIC));
        // One settings object yields one trace, so Length is 1 and index 0 reads it.
        Assert.Equal(1, d.Length);
        Assert.Equal(3, d.GetReadingCount(0));
        Assert.Equal(new[] { 0.5, 1.0, 1.5 }, d.PositionsArray[0]);
        Assert.Equal(new[] { 50.0, 12.0, 20.0 }, d.IntensitiesArray[0]);
        Assert.Equal(new[] { 1, 2, 3 }, d.ScanNumbersArray[0]);
        // At scan 3 the sum and the base peak are both 20, while scan 1 sums 50 against a base
        // peak of 40, so more than one peak counts there.
        Assert.Equal(new[] { 40.0, 7.0, 20.0 }, d.BasePeaksArray[0]);
    }

    [Fact]
    public void BasePeakTakesTheMostIntensePeak()
    {
        // The base-peak trace equals the base-peak array of the TIC trace.
        Assert.Equal(new[] { 40.0, 7.0, 20.0 }, Ms(Settings(ChromatogramSettings.TraceType.BasePeak)).IntensitiesArray[0]);
    }

    [Fact]
    public void MassRangeSumsThePeaksInsideTheRanges()
    {
        // The two ranges take all 50 of scan 1 but only 7 of scan 2's 12, so 5 of scan 2's
        // intensity lies outside both ranges.
        ChromatogramData d = Ms(Settings(ChromatogramSettings.TraceType.MassRange, 95, 105, 145, 155));
        Assert.Equal(new[] { 50.0, 7.0, 20.0 }, d.IntensitiesArray[0]);
        Assert.Equal(new[] { 40.0, 7.0, 20.0 }, d.BasePeaksArray[0]);
        // a range that holds no peak gives a zero at every scan
        d = Ms(Settings(ChromatogramSettings.TraceType.MassRange, 400, 500));
        Assert.Equal(new[] { 0.0, 0.0, 0.0 }, d.IntensitiesArray[0]);
        // Scans with nothing in range still appear, so the trace keeps one point per scan.
        Assert.Equal(new[] { 1, 2, 3 }, d.ScanNumbersArray[0]);
    }

    // within the tolerance of FilterMassPrecision 2 (0.005): 150.004 counts, 150.01 does not
    [Fact]
    public void FragmentTakesThePeaksAtTheFragmentMass()
    {
        // No mass ranges are given; FragmentMass is the only mass this trace uses.
        ChromatogramSettings s = Settings(ChromatogramSettings.TraceType.Fragment);
        s.FragmentMass = 150.0;
        // Only scan 1 has a peak within tolerance of 150.0, and its 40 equals that scan's base
        // peak.
        Assert.Equal(new[] { 40.0, 0.0, 0.0 }, Ms(s).IntensitiesArray[0]);
    }

    /// <summary>
    /// Each row gives the device to open, a trace type of that device, the expected times and the
    /// expected values; every device has scans 1 and 2.
    /// </summary>
    [Theory]
    [InlineData(InstrumentType.MassSpecAnalog, ChromatogramSettings.TraceType.Analog2, new[] { 0.2, 0.4 }, new[] { 4.0, 0.0 })]
    [InlineData(InstrumentType.Analog, ChromatogramSettings.TraceType.A2DChannel1, new[] { 0.1, 0.3 }, new[] { 8.0, 6.0 })]
    [InlineData(InstrumentType.UV, ChromatogramSettings.TraceType.ChannelB, new[] { 0.0, 0.5 }, new[] { 3.5, 4.0 })]
    [InlineData(InstrumentType.PDA, ChromatogramSettings.TraceType.TotalAbsorbance, new[] { 0.25, 0.75 }, new[] { 8.0, 8.0 })]
    [InlineData(InstrumentType.PDA, ChromatogramSettings.TraceType.SpectrumMax, new[] { 0.25, 0.75 }, new[] { 5.0, 4.0 })]
    [InlineData(InstrumentType.PDA, ChromatogramSettings.TraceType.WavelengthRange, new[] { 0.25, 0.75 }, new[] { 7.0, 5.0 })]
    public void DeviceTracesReadTheirChannels(InstrumentType device, ChromatogramSettings.TraceType trace, double[] times, double[] values)
    {
        using (RawFile raw = Open(device))
        {
            // Every row receives the same 240–310 range. On the PDA scans the wavelength-range
            // values 7 and 5 are below the total absorbance of 8 and 8, so that range covers less
            // than the whole spectrum.
            ChromatogramData d = raw.GetChromatogramData(new[] { Settings(trace, 240, 310) });
            Assert.Equal(times, d.PositionsArray[0]);
            Assert.Equal(values, d.IntensitiesArray[0]);
            Assert.Equal(new[] { 1, 2 }, d.ScanNumbersArray[0]);
        }
    }

    [Fact]
    public void FilterAndScanRangeChooseTheScans()
    {
        // The filter drops scan 2 and the scan range 2 to 3 drops scan 1; in both cases the kept
        // scans keep their own numbers.
        ChromatogramSettings s = new ChromatogramSettings(ChromatogramSettings.TraceType.TIC, ScanFilter.FromString("Full ms"));
        Assert.Equal(new[] { 1, 3 }, Ms(s).ScanNumbersArray[0]);
        Assert.Equal(new[] { 2, 3 }, Ms(Settings(ChromatogramSettings.TraceType.TIC), 2, 3).ScanNumbersArray[0]);
    }

    [Fact]
    public void DelayShiftsTheTimes()
    {
        ChromatogramSettings s = Settings(ChromatogramSettings.TraceType.TIC);
        // The delay is added to each retention time: 0.5 becomes 0.75.
        s.DelayInMin = 0.25;
        Assert.Equal(new[] { 0.75, 1.25, 1.75 }, Ms(s).PositionsArray[0]);
    }

    [Fact]
    public void IncludeReferenceCountsReferenceAndExceptionPeaks()
    {
        ChromatogramSettings tic = Settings(ChromatogramSettings.TraceType.TIC);
        ChromatogramSettings basePeak = Settings(ChromatogramSettings.TraceType.BasePeak);
        // Both traces come from one call, so the result holds two traces in the order of the
        // settings array.
        tic.IncludeReference = basePeak.IncludeReference = true;
        using (RawFile raw = Open(InstrumentType.MassSpec))
        {
            ChromatogramData d = raw.GetChromatogramData(new[] { tic, basePeak });
            // Compared with the default TIC of 50, 12 and 20, scan 1 gains 25 and scan 3 gains 30
            // from reference and exception peaks, while scan 2 gains nothing.
            Assert.Equal(new[] { 75.0, 12.0, 50.0 }, d.IntensitiesArray[0]);
            // Scan 3's base peak rises from 20 to 30, so its most intense peak is one of the
            // reference or exception peaks.
            Assert.Equal(new[] { 40.0, 7.0, 30.0 }, d.IntensitiesArray[1]);
        }
    }

    // a trace of another device type than the selected one has no readings
    [Fact]
    public void TraceOfAnotherDeviceIsEmpty()
    {
        // The MS device returns an empty ChannelA trace rather than throwing.
        Assert.Equal(0, Ms(Settings(ChromatogramSettings.TraceType.ChannelA)).GetReadingCount(0));
    }
}
