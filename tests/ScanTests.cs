/*
 * Checks scan access on scans.raw, which holds an MS device with scans 1 to 4 and a UV device. It
 * covers mapping retention times to scan numbers, reading a scan as centroid data with statistics,
 * reading the native scan with its segments, label peaks and noise packets, and centroiding a
 * profile scan. Each test gets the file through Open with a device type, and every scan call then
 * reads from that device. IncludeReferenceAndExceptionData applies to scans read after it changes,
 * while scans already read keep their data.
 */
using System;
using ThermoFisher.Foundation.IO;
using Xunit;

public class ScanTests
{
    /// <summary>
    /// This is the ErrorCode expected from Open when a scan in the file cannot be read.
    /// </summary>
    private const uint BadFormat = 0x8007000Bu;

    /// <summary>
    /// Passes the type to TestFiles.Open so that each test starts with the shared scans file and a
    /// device of that type to read from.
    /// </summary>
    private static RawFile Open(InstrumentType type)
    {
        return TestFiles.Open("scans", "scans.raw", type);
    }

    // Job 1: retention time and scan number, for MS and for a UV device.
    [Fact]
    public void TimesAndScanNumbersMapBothWays()
    {
        using (RawFile raw = Open(InstrumentType.MassSpec))
        {
            // MS scans 1 to 4 start at 0.5, 1.0, 1.5 and 2.0, and ScanNumberFromRT picks the
            // nearest start: 1.1 is 0.1 from scan 2, and 1.26 is 0.24 from scan 3 against 0.26
            // from scan 2.
            Assert.Equal(2, raw.ScanNumberFromRT(1.1));
            Assert.Equal(3, raw.ScanNumberFromRT(1.26));
            // 1.25 lies exactly between scans 2 and 3, and FindScanPosition gives the earlier one.
            Assert.Equal(2, raw.FindScanPosition(1.25));
            Assert.Equal(1.5, raw.StartTimeOfScanPosition(3));
            // GetNextScanIndex steps to the following scan number and gives -1 after the last
            // scan, 4.
            Assert.Equal(2, raw.GetNextScanIndex(1));
            Assert.Equal(-1, raw.GetNextScanIndex(4));
            // PacketType 0 marks scan 1 as profile data and 1 marks scan 2 as centroid data, which
            // matches the profile and centroid checks in ScanDataAndStatisticsComeFromTheScan.
            Assert.Equal(0, raw.PacketType(1));
            Assert.Equal(1, raw.PacketType(2));
        }
        using (RawFile raw = Open(InstrumentType.UV))
        {
            // On the UV device scan 2 starts at 0.5, so time 0.6 maps to it, and its packets carry
            // the UV channel packet type.
            Assert.Equal(2, raw.ScanNumberFromRT(0.6));
            Assert.Equal(0.5, raw.StartTimeOfScanPosition(2));
            Assert.Equal(3, raw.GetNextScanIndex(2));
            Assert.Equal((int)ThermoFisher.Foundation.IO.PacketType.CHANNEL_UV_DATA, raw.PacketType(1));
        }
    }

    [Fact]
    public void TimesAndNumbersOutsideTheRunFindNoScan()
    {
        using (RawFile raw = Open(InstrumentType.MassSpec))
        {
            // before the first scan: outside the run header's time range
            Assert.Equal(-1, raw.ScanNumberFromRT(0.1));
            // GetScanFromRT applies the same range check and returns null.
            Assert.Null(raw.GetScanFromRT(0.1, new ScanStats()));
            // FindScanPosition does not check the range: the nearest scan
            Assert.Equal(1, raw.FindScanPosition(0.1));
            // Scan numbers 0 and 5 lie outside 1 to 4: the getters return null, both the profile
            // and centroid checks say false, and the numeric lookups give -1.
            Assert.Null(raw.GetScanFromScanNumber(0, null));
            Assert.Null(raw.GetScanFromScanNumber(5, null));
            Assert.Null(raw.GetScan(5));
            Assert.Null(raw.GetLabelData(5));
            Assert.False(raw.IsCentroidScanFromScanNumber(5));
            Assert.False(raw.IsProfileScanFromScanNumber(5));
            Assert.Equal(-1.0, raw.StartTimeOfScanPosition(5));
            Assert.Equal(-1, raw.PacketType(5));
        }
    }

    [Fact]
    public void WithNoInstrumentSelectedThereAreNoScans()
    {
        // Opened by path without selecting a device, so every scan getter has no device to read
        // and returns null or -1.
        using (RawFile raw = new RawFile(TestFiles.Data("scans", "scans.raw")))
        {
            Assert.Null(raw.GetScan(-1));
            Assert.Null(raw.GetRawScan(-1));
            Assert.Null(raw.GetLabelData(-1));
            Assert.Equal(-1, raw.GetNextScanIndex(1));
        }
    }

    // Job 2: a scan as centroid data with its statistics.
    [Fact]
    public void ScanDataAndStatisticsComeFromTheScan()
    {
        using (RawFile raw = Open(InstrumentType.MassSpec))
        {
            ScanStats stats = new ScanStats();
            // Time 1.0 is scan 2's start, so both the centroid data and the stats filled in belong
            // to scan 2.
            ScanData data = raw.GetScanFromRT(1.0, stats);
            Assert.Equal(2, data.ScanNumber);
            // the reference peak at 150 is left out while reference and exception data are off
            Assert.Equal(new[] { 120.5, 180.2 }, data.PositionsArray);
            Assert.Equal(new[] { 200.0, 500.0 }, data.IntensitiesArray);
            // Flags travel with each peak, in the same order as the positions and intensities.
            Assert.Equal(new[] { PeakOptions.Saturated, PeakOptions.Fragmented | PeakOptions.LockPeak }, data.FlagsArray);
            // The stats come from the scan's stored index, not from the two peaks returned: TIC
            // 1000 and the range 100 to 300 exceed the peaks' 700 and 120.5 to 180.2, and
            // PacketCount 3 still counts the left-out reference peak.
            Assert.Equal(2, stats.ScanNumber);
            Assert.Equal(2, stats.ScanEventNumber);
            Assert.Equal(1, stats.SegmentNumber);
            Assert.Equal(3, stats.PacketCount);
            Assert.Equal(1.0, stats.StartTime);
            Assert.Equal(1000.0, stats.TIC);
            Assert.Equal(500.0, stats.BasePeakIntensity);
            Assert.Equal(180.2, stats.BasePeakMass);
            Assert.Equal(100.0, stats.LowMass);
            Assert.Equal(300.0, stats.HighMass);
            Assert.True(stats.IsCentroidScan());
            Assert.True(raw.IsCentroidScanFromScanNumber(2));
            Assert.False(raw.IsProfileScanFromScanNumber(2));
            Assert.True(raw.IsProfileScanFromScanNumber(1));
            Assert.False(raw.IsCentroidScanFromScanNumber(1));
        }
    }

    [Fact]
    public void AbsentIndexValuesAreComputedFromThePoints()
    {
        using (RawFile raw = Open(InstrumentType.MassSpec))
        {
            ScanStats stats = new ScanStats();
            // Scan 3's index lacks these values, so they are computed from its two points: TIC is
            // the sum of intensities, the base peak is the most intense point, and low and high
            // mass are the smallest and largest positions; TIC 100 with a base peak of 60 at 130
            // leaves 40 at 110.
            Assert.Equal(2, raw.GetScanFromScanNumber(3, stats).Length);
            Assert.Equal(100.0, stats.TIC);
            Assert.Equal(60.0, stats.BasePeakIntensity);
            Assert.Equal(130.0, stats.BasePeakMass);
            Assert.Equal(110.0, stats.LowMass);
            Assert.Equal(130.0, stats.HighMass);
            Assert.Equal(2, stats.PacketCount);

            // Scan 4 has no points, so its data is empty and TIC is 0, while the start time 2.0
            // still comes from the scan.
            ScanData empty = raw.GetScanFromScanNumber(4, stats);
            Assert.Equal(0, empty.Length);
            Assert.Equal(0.0, stats.TIC);
            Assert.Equal(2.0, stats.StartTime);
        }
    }

    [Fact]
    public void UVScansFillTheUVStatistics()
    {
        using (RawFile raw = Open(InstrumentType.UV))
        {
            ScanStats stats = new ScanStats();
            // A UV scan's positions are channel wavelengths and its intensities are the channel
            // readings.
            ScanData data = raw.GetScanFromScanNumber(2, stats);
            Assert.Equal(new[] { 254.0, 280.0 }, data.PositionsArray);
            Assert.Equal(new[] { 14.0, 4.0 }, data.IntensitiesArray);
            Assert.Equal(2, stats.ScanNumber);
            // UV stats carry the channel count, sampling frequency and wavelength range, which
            // here match the first and last channel positions 254 and 280; TIC 99 is the stored
            // value rather than the sum 18 of the two readings.
            Assert.Equal(2, stats.NumberOfChannels);
            Assert.True(stats.UniformTime);
            Assert.Equal(2.0, stats.Frequency);
            Assert.Equal(0.5, stats.StartTime);
            Assert.Equal(99.0, stats.TIC);
            Assert.Equal(254.0, stats.ShortWavelength);
            Assert.Equal(280.0, stats.LongWavelength);
            Assert.Equal((int)ThermoFisher.Foundation.IO.PacketType.CHANNEL_UV_DATA, stats.PacketType);
            Assert.False(stats.IsCentroidScan());
        }
    }

    // Job 3: the native scan through RawScan.
    [Fact]
    public void RawScanGivesIndexSegmentsAndReadings()
    {
        using (RawFile raw = Open(InstrumentType.MassSpec))
        {
            // GetScan returns the scan as stored, here profile scan 1, with its index, segments
            // and per-point readings.
            RawScan scan = raw.GetScan(1);
            ScanIndex index = scan.GetScanIndex();
            Assert.Equal(1, index.ScanNumber);
            Assert.Equal(0, index.PacketType);
            Assert.Equal(13, index.PacketCount);
            Assert.Equal(0.5, index.StartTime);
            Assert.Equal(99.0, index.TIC);
            Assert.Equal(30.0, index.BasePeakIntensity);
            Assert.Equal(150.2, index.BasePeakMass);
            // Its 13 packets form two segments of 8 and 5, and GetNumReadings and GetReadings
            // without an argument address segment 0.
            Assert.Equal(2, scan.GetNumSegments());
            Assert.Equal(8, scan.GetNumReadings());
            Assert.Equal(5, scan.GetNumReadings(1));
            // Readings of segment 1 are numbered from 0 within that segment, so reading 3 is
            // packet 11 overall (8 + 3), which is why FlagsArray[11] below shows the same Modified
            // flag.
            DATAPEAK[] second = scan.GetReadings(1);
            Assert.Equal(250.3, second[3].Position);
            Assert.Equal(9.0, second[3].Intensity);
            Assert.Equal(1, second[3].Scan);
            Assert.True(second[3].Modified);
            Assert.Equal(150.2, scan.GetReadings()[2].Position);
            // GetSimpleScanData flattens every segment into parallel position and intensity
            // arrays, so index 8 is the first point of segment 1.
            Tuple<double[], double[]> simple = scan.GetSimpleScanData();
            Assert.Equal(13, simple.Item1.Length);
            Assert.Equal(250.0, simple.Item1[8]);
            Assert.Equal(2.0, simple.Item2[8]);
            // The segmented form keeps each segment's size and mass range alongside the flattened
            // positions and flags.
            SegmentedScanData segmented = scan.GetSegmentedScan(1);
            Assert.Equal(new[] { 8, 5 }, segmented.SegmentSizeArray);
            Assert.Equal(200.0, segmented.SegmentRangeArray[1].Low);
            Assert.Equal(300.0, segmented.SegmentRangeArray[1].High);
            Assert.Equal(13, segmented.PositionCount);
            Assert.Equal(250.4, segmented.PositionsArray[12]);
            Assert.Equal(PeakOptions.Modified, segmented.FlagsArray[11]);
            // from the run header when the scan has none, else the scan's own
            Assert.Equal(0.5, scan.MassResolution);
            Assert.Equal(0.25, raw.GetRawScan(2).MassResolution);
        }
    }

    // Job 4: label peaks, noise packets and the reference-and-exception switch.
    [Fact]
    public void LabelAndNoiseDataAreRead()
    {
        using (RawFile raw = Open(InstrumentType.MassSpec))
        {
            // GetRawScan returns the same RawScan type as GetScan, here for centroid scan 2, which
            // also carries label peaks and noise packets.
            RawScan scan = raw.GetRawScan(2);
            Assert.Equal(2, scan.GetNrOfLabelPeaks());
            // Each label peak holds a mass, intensity, resolution, baseline, noise, charge and
            // flag byte; the first one matches the 120.5 centroid peak read in
            // ScanDataAndStatisticsComeFromTheScan.
            LABELPEAK[] labels = scan.GetLabelPeaks();
            Assert.Equal(120.5, labels[0].Mass);
            Assert.Equal(200f, labels[0].Intensity);
            Assert.Equal(60000f, labels[0].Resolution);
            Assert.Equal(1.5f, labels[0].Baseline);
            Assert.Equal(2.5f, labels[0].Noise);
            Assert.Equal(1, labels[0].Charge);
            Assert.Equal((byte)LabelData.LabelOptions.Saturated, labels[0].Flags);
            // GetLabelData reads the same peaks as LabelData, returning charge as a double and
            // flags as LabelOptions; GetMass(1) is the second peak, at 180.2.
            LabelData data = raw.GetLabelData(2);
            Assert.Equal(2, data.Length);
            Assert.Equal(180.2, data.GetMass(1));
            Assert.Equal(2.0, data.GetCharge(1));
            Assert.Equal(LabelData.LabelOptions.Fragmented | LabelData.LabelOptions.Merged, data.GetOptions(1));
            Assert.Equal(2, scan.GetNrOfNoiseInfoPackets());
            // Noise packets are a separate list, each with a mass, noise and baseline.
            NOISEINFOPACKET[] noise = scan.GetNoiseInfoPackets();
            Assert.Equal(180f, noise[1].Mass);
            Assert.Equal(3f, noise[1].Noise);
            Assert.Equal(1f, noise[1].Baseline);
            // a scan without label data has no label buffer
            Assert.Null(raw.GetLabelData(1));
        }
    }

    [Fact]
    public void ReferenceAndExceptionDataAppearWhenIncluded()
    {
        using (RawFile raw = Open(InstrumentType.MassSpec))
        {
            // The switch is off by default.
            Assert.False(raw.IncludeReferenceAndExceptionData);
            RawScan without = raw.GetRawScan(2);
            // Turning it on affects scans read afterwards: scan 2 gains a third reading at index
            // 1, the reference peak at 150 between 120.5 and 180.2, and the label peaks gain the
            // same entry marked Reference.
            raw.IncludeReferenceAndExceptionData = true;
            Assert.True(raw.IncludeReferenceAndExceptionData);
            RawScan with = raw.GetRawScan(2);
            Assert.Equal(3, with.GetNumReadings());
            Assert.True(with.GetReadings()[1].Reference);
            Assert.Equal(3, with.GetNrOfLabelPeaks());
            Assert.Equal(LabelData.LabelOptions.Reference, raw.GetLabelData(2).GetOptions(1));
            // a scan read before keeps what it held
            Assert.Equal(2, without.GetNumReadings());
            // Turning it off again makes GetScanFromScanNumber return only the two ordinary peaks.
            raw.IncludeReferenceAndExceptionData = false;
            Assert.Equal(2, raw.GetScanFromScanNumber(2, null).Length);
        }
    }

    // Job 5: centroiding a profile scan.
    [Fact]
    public void ToCentroidGivesOnePeakPerMaximum()
    {
        using (RawFile raw = Open(InstrumentType.MassSpec))
        {
            RawScan scan = raw.GetScan(1);
            // ToCentroid replaces the profile points held in this RawScan with one peak per local
            // maximum in each segment, keeping both segments.
            scan.ToCentroid();
            Assert.Equal(2, scan.GetNumSegments());
            DATAPEAK[] first = scan.GetReadings(0);
            Assert.Equal(2, first.Length);
            // Each peak's position is the intensity-weighted mean of its points and its intensity
            // is the maximum: (1501 + 4506 + 3006) / 60 = 9013 / 60 ≈ 150.2167 with intensity 30;
            // the last argument compares to 9 decimal places.
            Assert.Equal((150.1 * 10 + 150.2 * 30 + 150.3 * 20) / 60, first[0].Position, 9);
            Assert.Equal(30.0, first[0].Intensity);
            // a flat top: the points equal to the maximum belong to its peak
            Assert.Equal((170.0 * 4 + 170.1 * 6 + 170.2 * 6) / 16, first[1].Position, 9);
            Assert.Equal(6.0, first[1].Intensity);
            // two maxima share no point: 250.2 goes to the first one
            DATAPEAK[] second = scan.GetReadings(1);
            Assert.Equal(2, second.Length);
            // Segment 1's intensities run 2, 6, 5, 9, 1, giving maxima at 250.1 and 250.3, so the
            // first peak is (500 + 1500.6 + 1251) / 13 = 3251.6 / 13 ≈ 250.123.
            Assert.Equal((250.0 * 2 + 250.1 * 6 + 250.2 * 5) / 13, second[0].Position, 9);
            Assert.Equal((250.3 * 9 + 250.4 * 1) / 10, second[1].Position, 9);
            Assert.Equal(9.0, second[1].Intensity);
            // The centroid keeps the Modified flag of 250.3, its maximum point.
            Assert.True(second[1].Modified);
            // The index is updated too: packet type 1 for centroid data, and a packet count of 4,
            // two peaks per segment.
            ScanIndex index = scan.GetScanIndex();
            Assert.Equal(1, index.PacketType);
            Assert.Equal(4, index.PacketCount);
            Assert.Equal(4, scan.GetSimpleScanData().Item1.Length);
            // the file still holds the profile scan
            Assert.True(raw.IsProfileScanFromScanNumber(1));
            Assert.Equal(13, raw.GetScanFromScanNumber(1, null).Length);
        }
    }

    /// <summary>
    /// Each of these files holds a scan that cannot be read, and Open refuses the whole file with
    /// BadFormat rather than opening it with that scan missing.
    /// </summary>
    [Theory]
    [InlineData("duplicate.raw")]
    [InlineData("nopackettype.raw")]
    [InlineData("badflag.raw")]
    public void AnUnreadableScanMakesTheFileInvalid(string name)
    {
        using (RawFile raw = new RawFile())
        {
            Assert.False(raw.Open(TestFiles.Data("scans", name)));
            Assert.Equal(BadFormat, raw.ErrorCode);
        }
    }
}
