/*
 * Each test opens the mass-spec raw file through Open, builds scan lists from a scan range and a
 * ScanFilter, then averages them, subtracts averaged background ranges or one scan from another,
 * and compares the resulting masses and intensities with fixed values. AssertPoints reads expected
 * values as a flat array of mass and intensity pairs, and Count builds a list only to report how
 * many scans it read. The expected numbers depend on the scans stored in avg.raw, so changing that
 * file means rechecking every test.
 */
using System;
using ThermoFisher.Foundation.IO;
using Xunit;

public class AveragingTests
{
    /// <summary>
    /// Opens a new RawFile on each call, and the caller's using block disposes it, so no state
    /// carries over between tests.
    /// </summary>
    private static RawFile Open()
    {
        return TestFiles.Open("avg", "avg.raw", InstrumentType.MassSpec);
    }

    /// <summary>
    /// The expected array's length is halved by integer division, so six entries mean three points,
    /// and each value must match to 6 decimal places.
    /// </summary>
    private static void AssertPoints(double[] expected, Tuple<double[], double[]> actual)
    {
        // expected: mass, intensity, mass, intensity, ...
        Assert.Equal(expected.Length / 2, actual.Item1.Length);
        for (int i = 0; i < actual.Item1.Length; i++)
        {
            Assert.Equal(expected[2 * i], actual.Item1[i], 6);
            Assert.Equal(expected[2 * i + 1], actual.Item2[i], 6);
        }
    }

    /// <summary>
    /// A null filter becomes an empty ScanFilter instead of being parsed, and the argument after
    /// filter is always true, so only force and validate change between calls.
    /// </summary>
    private static int Count(RawFile raw, int start, int end, string filter, bool force, bool validate)
    {
        using (SpecList list = SpecList.FromSpecList(raw, start, end, filter == null ? new ScanFilter() : ScanFilter.FromString(filter), true, force, false, validate))
        {
            return list.ScansRead;
        }
    }

    // Job 1: the scans of a range that pass a filter.
    [Fact]
    public void CollectsTheScansOfARangeThatPassAFilter()
    {
        using (RawFile raw = Open())
        using (SpecList list = SpecList.FromSpecList(raw, 1, 8, ScanFilter.FromString("c ms"), true, true, false))
        {
            Assert.True(list.ScanSetStatus);
            Assert.Equal(5, list.ScansRead);
            // The clone must stay readable after the original is disposed; the outer using then
            // disposes list a second time, so that second Dispose must not throw either.
            using (SpecList copy = (SpecList)list.Clone())
            {
                list.Dispose();
                Assert.Equal(5, copy.ScansRead);
            }
        }
    }

    [Fact]
    public void ListRulesFilterTypeAndSegmentRanges()
    {
        using (RawFile raw = Open())
        {
            // a filter that no scan passes gives an empty list
            Assert.Equal(0, Count(raw, 1, 8, "ms3", false, false));
            // With no filter and force off, all 8 scans of the range are read.
            Assert.Equal(8, Count(raw, 1, 8, null, false, false));
            // only the packet type of the first scan (centroid)
            Assert.Equal(6, Count(raw, 1, 8, null, true, false));
            // scans 7 and 8 have different segment mass ranges
            Assert.Equal(2, Count(raw, 7, 8, "p ms", false, false));
            // Validation drops one of the two profile scans, which cuts the count from 2 to 1.
            Assert.Equal(1, Count(raw, 7, 8, "p ms", false, true));
            // A start scan after the end scan gives a list whose status is false and which holds
            // no scans.
            using (SpecList list = SpecList.FromSpecList(raw, 4, 2, new ScanFilter(), true, false, false))
            {
                Assert.False(list.ScanSetStatus);
                Assert.Equal(0, list.ScansRead);
            }
        }
    }

    // Job 2: the average of scans 1, 2 and 4 (3 is MS2): per mass the summed intensity / 3, the
    // centroids at 100 and 100.003 taken as one (file mass precision 2 decimals).
    [Fact]
    public void AveragesTheScansOfASpecList()
    {
        using (RawFile raw = Open())
        using (SpecList list = SpecList.FromSpecList(raw, 1, 4, ScanFilter.FromString("c ms"), true, true, false))
        using (SpecListAverager averager = new SpecListAverager(list))
        {
            Assert.Equal(1, averager.GetNumSegments());
            Assert.Equal(3, averager.GetNumDataPoints(0));
            RawScan average = averager.GetAverageRawScan();
            AssertPoints(new[] { 100.001, 20, 200, 20, 300, 20 }, average.GetSimpleScanData());
            // The TIC is the sum of the averaged intensities: 20 + 20 + 20 = 60.
            Assert.Equal(60, average.GetScanIndex().TIC, 6);
            LabelData labels = averager.GetAverageLabelData();
            Assert.Equal(3, labels.Length);
            Assert.Equal(10.0 / 3, labels.GetIntensity(0), 5);
            Assert.Equal(20, labels.GetIntensity(2), 5);
            Assert.Equal(8000, labels.GetResolution(1));
            // ClearScanArray and Dispose on the original must leave the clone's average unchanged.
            using (SpecListAverager copy = (SpecListAverager)averager.Clone())
            {
                averager.ClearScanArray();
                averager.Dispose();
                AssertPoints(new[] { 100.001, 20, 200, 20, 300, 20 }, copy.GetAverageRawScan().GetSimpleScanData());
            }
        }
    }

    [Fact]
    public void AveragingRules()
    {
        using (RawFile raw = Open())
        {
            // one scan averages to itself
            using (SpecList one = SpecList.FromSpecList(raw, 2, 2, new ScanFilter(), true, true, false))
            using (SpecListAverager averager = new SpecListAverager(one))
            {
                AssertPoints(new[] { 100.003, 20, 200, 10, 300, 60 }, averager.GetAverageRawScan().GetSimpleScanData());
            }
            // profile points merge only at the same mass
            using (SpecList profile = SpecList.FromSpecList(raw, 7, 8, ScanFilter.FromString("p ms"), true, true, false, false))
            using (SpecListAverager averager = new SpecListAverager(profile))
            {
                AssertPoints(new[] { 100, 3, 100.002, 3, 100.1, 4 }, averager.GetAverageRawScan().GetSimpleScanData());
            }
            // reference and exception points exactly when the list includes them, whatever the file's switch
            raw.IncludeReferenceAndExceptionData = true;
            using (SpecList plain = SpecList.FromSpecList(raw, 5, 6, new ScanFilter(), true, true, false))
            using (SpecListAverager averager = new SpecListAverager(plain))
            {
                AssertPoints(new[] { 100, 1.5, 200, 3 }, averager.GetAverageRawScan().GetSimpleScanData());
            }
            // The file's switch is turned off again before this list, so the point at 122 with
            // intensity 800 can only come from the list's own last argument being true.
            raw.IncludeReferenceAndExceptionData = false;
            using (SpecList reference = SpecList.FromSpecList(raw, 5, 6, new ScanFilter(), true, true, true))
            using (SpecListAverager averager = new SpecListAverager(reference))
            {
                AssertPoints(new[] { 100, 1.5, 122, 800, 200, 3 }, averager.GetAverageRawScan().GetSimpleScanData());
            }
            // no scan: no average
            using (SpecList none = SpecList.FromSpecList(raw, 1, 8, ScanFilter.FromString("ms3"), true, true, false))
            using (SpecListAverager averager = new SpecListAverager(none))
            {
                // An empty list yields a null average scan, so a caller must check for null before
                // reading its data.
                Assert.Null(averager.GetAverageRawScan());
                Assert.Equal(0, averager.GetNumSegments());
                Assert.Equal(0, averager.GetAverageLabelData().Length);
            }
        }
    }

    // Job 3: foreground 0.1-0.4 min (scans 1, 2, 4) less background 0.5-0.6 min (scans 5, 6:
    // 1.5 at 100, 3 at 200). Range 2 lies before the run, so it adds no scan.
    [Fact]
    public void SubtractsTheAveragedBackground()
    {
        using (RawFile raw = Open())
        using (SubtractionSettings settings = new SubtractionSettings())
        using (BackgroundSubtractor subtractor = new BackgroundSubtractor())
        {
            settings.SelectedRange1 = true;
            settings.Range1StartTime = 0.5;
            settings.Range1EndTime = 0.6;
            settings.SelectedRange2 = true;
            settings.Range2StartTime = 0.0;
            settings.Range2EndTime = 0.1;
            RawScan result = subtractor.GetBackgroundSubtraction(raw, ScanFilter.FromString("c ms"), settings, 0.1, 0.4);
            // The foreground average is 20 at each mass, so 20 - 1.5 = 18.5 at 100.001 and 20 - 3
            // = 17 at 200, while 300 has no background and stays at 20.
            AssertPoints(new[] { 100.001, 18.5, 200, 17, 300, 20 }, result.GetSimpleScanData());
            settings.SelectedRange1 = false;
            settings.SelectedRange2 = false;
            // With both ranges switched off nothing is subtracted, and the result equals the plain
            // average of scans 1, 2 and 4.
            result = subtractor.GetBackgroundSubtraction(raw, ScanFilter.FromString("c ms"), settings, 0.1, 0.4);
            AssertPoints(new[] { 100.001, 20, 200, 20, 300, 20 }, result.GetSimpleScanData());
        }
    }

    [Fact]
    public void SubtractsOneScanFromAnother()
    {
        using (RawFile raw = Open())
        {
            RawScan scan = raw.GetScan(2);
            // Subtracting a scan from itself keeps every mass but sets each intensity to 0, and
            // the TIC and label intensity must drop to 0 with them.
            scan.Subtract(scan);
            AssertPoints(new double[] { 100.003, 0, 200, 0, 300, 0 }, scan.GetSimpleScanData());
            Assert.Equal(0, scan.GetScanIndex().TIC);
            Assert.Equal(0, scan.GetLabelData().GetIntensity(0));
            // 4 less 1: 30-10 at 100, and 20-30 at 200 stops at 0
            RawScan four = raw.GetScan(4);
            // The compound subtraction changes the scan in place and returns the same instance,
            // and the result holds only the points at 100 and 200.
            Assert.Same(four, four.op_SubtractionAssignment(raw.GetScan(1)));
            AssertPoints(new double[] { 100, 20, 200, 0 }, four.GetSimpleScanData());
        }
    }
}
