/*
 * Reads the bundled quan XML file and calibration XML file through their FromFile factories and
 * checks the parsed tree against the known contents of those files. A quan file holds bracket
 * groups of results, one per sample row, and each row holds method, user, manual and selected
 * component sets. A calibration file is a collection of per-component data with replicates and
 * target ion ratios. Further tests check that clones outlive their originals, which integration
 * the selected set shows, components without a peak, and how missing or wrong-kind files are
 * handled.
 */
using System;
using System.IO;
using ThermoFisher.Foundation.IO;
using Xunit;

/// <summary>
/// No temp folder is needed: each test only reads from the data folder, and the one call that
/// creates a new object writes no file.
/// </summary>
public class XqnTests
{
    [Fact]
    public void XqnFileReadsBracketsRowsAndComponents()
    {
        // With true the file must exist. With false a missing path yields an empty new object, as
        // MissingOrForeignFilesAreRejected shows.
        using (XcaliburXQN xqn = XcaliburXQN.FromFile(TestFiles.Data("xqn", "quan.xqn.xml"), true))
        {
            // FileName keeps the full path exactly as passed in.
            Assert.Equal(TestFiles.Data("xqn", "quan.xqn.xml"), xqn.FileName);
            Assert.False(xqn.NewFile);
            Assert.Equal(21, xqn.Header.ID);
            Assert.Equal((ushort)512, xqn.Header.FileType);
            Assert.Equal(XcaliburBracketType.XNonOverlapped, xqn.BrackettingType);
            Assert.Equal(1, xqn.BracketGroups.Count);
            // The file has one group, whose report settings and two results are checked in turn.
            XcaliburBracketGroup group = xqn.BracketGroups[0];
            Assert.Equal("row.tpl", group.SampleReports[0].TemplateName);
            Assert.False(group.SummaryReports[0].Enabled);
            Assert.Equal(2, group.QuanResults.Count);

            XcaliburQuanResult first = group.QuanResults[0];
            Assert.Equal("Std 1", first.Sample.SampleName);
            Assert.Equal(XcaliburSampleType.XSampleStdBracket, first.Sample.SampleType);
            // The first row has two components in its method and selected sets, one user
            // integration and no manual ones.
            Assert.Equal(2, first.Selected.Count);
            Assert.Equal(2, first.Method.Count);
            Assert.Equal(1, first.User.Count);
            Assert.Equal(0, first.Manual.Count);

            XcaliburQuanComponent caffeine = first.Method[0];
            Assert.Equal("Caffeine", caffeine.Component.Name);
            Assert.Equal(XcaliburIntegrationType.XAutomaticMethodSettings, caffeine.IntegrationType);
            Assert.True(caffeine.DoesDetectedQuanPeakExist);
            Assert.Equal(1000.0, caffeine.DetectedQuanPeak.Area);
            Assert.Equal(1.4, caffeine.DetectedQuanPeak.CalcAmount);
            // Replicate rows are indexed from 0. Row 1 is level L1, is excluded from calibration,
            // and carries its own area and height ratios.
            XcaliburReplicateRowCollection rows = caffeine.CalibrationCurveData.ReplicateRows;
            Assert.Equal(2, rows.Count);
            Assert.Equal("L1", rows[1].LevelName);
            Assert.Equal(0.47, rows[1].AreaRatio);
            Assert.Equal(0.45, rows[1].HeightRatio);
            Assert.True(rows[1].ExcludeFromCalibration);
            Assert.Equal("std1b.rst", rows[1].ResultFileName);
            Assert.Equal("Caffeine-d3", first.Method[1].Component.Name);
            Assert.Equal(XcaliburComponentType.XIstd, first.Method[1].Component.ComponentType);

            // The user entry has its own retention-time window of 45 and area 1100, unlike the
            // method entry's area of 1000.
            XcaliburQuanComponent user = first.User[0];
            Assert.Equal(XcaliburIntegrationType.XUserIntegration, user.IntegrationType);
            Assert.Equal(45.0, user.Component.Identification.RTWindow);
            Assert.Equal(1100.0, user.DetectedQuanPeak.Area);

            // The second row has dilution factor 2, and its manual set holds a manual integration.
            XcaliburQuanResult second = group.QuanResults[1];
            Assert.Equal("Unknown A", second.Sample.SampleName);
            Assert.Equal(2.0, second.Sample.DilFactor);
            Assert.Equal(3.3, second.Method[0].DetectedQuanPeak.CalcAmount);
            Assert.Equal(XcaliburIntegrationType.XManualIntegration, second.Manual[0].IntegrationType);
        }
    }

    [Fact]
    public void CalibrationFileReadsReplicatesAndTargetIonRatios()
    {
        using (XcaliburCalibrationCollection calibration = XcaliburCalibrationCollection.FromFile(TestFiles.Data("xqn", "calibration.cal.xml")))
        {
            Assert.False(calibration.NewFile);
            // The calibration header's FileType 128 differs from the quan header's 512.
            Assert.Equal(128, calibration.Header.FileType);
            Assert.Equal(4, calibration.Header.TimesCalibrated);
            Assert.Equal(2, calibration.Count);
            XcaliburCalibrationData data = calibration[0];
            Assert.Equal("Caffeine", data.ComponentName);
            Assert.Equal("Caffeine-d3", calibration[1].ComponentName);

            Assert.Equal(2, data.Replicates.Count);
            XcaliburReplicate replicate = data.Replicates[1];
            Assert.Equal(15.0, replicate.CalibrationAmount);
            Assert.Equal(new DateTime(2026, 3, 2, 9, 45, 30), (DateTime)replicate.Datetime);
            Assert.True(replicate.Exclude);
            Assert.Equal("S-02", replicate.Id);
            Assert.Equal("L2", replicate.LevelName);
            Assert.Equal("analyst", replicate.LogOn);
            Assert.Equal("std2.raw", replicate.RawFileName);
            Assert.False(data.Replicates[0].Exclude);

            Assert.Equal(1, data.TargetIonRatios.Count);
            XcaliburTargetIonRatio ratio = data.TargetIonRatios[0];
            // AmountCount is 3 and the ratio indexer starts at 1. Indices 1 to 3 hold values and
            // index 4, past the count, reads 0.
            Assert.Equal(3, ratio.AmountCount);
            Assert.Equal(new[] { 0.35, 0.6, 1.25, 0.0 }, new[] { ratio[1], ratio[2], ratio[3], ratio[4] });
            Assert.Equal(new DateTime(2026, 3, 2, 10, 0, 0), (DateTime)ratio.Datetime);
            Assert.Equal("R-01", ratio.Id);
            Assert.Equal("lead", ratio.LogOn);
            Assert.Equal("ratio.raw", ratio.RawFileName);
            // The second component has no target ion ratios, and its collection is empty rather
            // than null.
            Assert.Empty(calibration[1].TargetIonRatios);
        }
    }

    [Fact]
    public void ClonesKeepTheirDataAndDisposeApartFromTheOriginal()
    {
        // Each original is disposed before its clone is read, so the clone must hold its own data.
        // The NotSame check confirms the groups are separate objects.
        XcaliburXQN xqn = XcaliburXQN.FromFile(TestFiles.Data("xqn", "quan.xqn.xml"), true);
        XcaliburXQN xqnCopy = (XcaliburXQN)xqn.Clone();
        xqn.Dispose();
        Assert.Equal(1100.0, xqnCopy.BracketGroups[0].QuanResults[0].User[0].DetectedQuanPeak.Area);
        Assert.NotSame(xqn.BracketGroups[0], xqnCopy.BracketGroups[0]);
        xqnCopy.Dispose();

        XcaliburCalibrationCollection calibration = XcaliburCalibrationCollection.FromFile(TestFiles.Data("xqn", "calibration.cal.xml"));
        // The calibration clone keeps both components and the ratio value at index 3 after the
        // original is disposed.
        XcaliburCalibrationCollection calibrationCopy = (XcaliburCalibrationCollection)calibration.Clone();
        calibration.Dispose();
        Assert.Equal(1.25, calibrationCopy[0].TargetIonRatios[0][3]);
        Assert.Equal(2, calibrationCopy.Count);
        calibrationCopy.Dispose();
    }

    [Fact]
    public void SelectedSetShowsEveryComponentAtTheRowsSelectedIntegration()
    {
        using (XcaliburXQN xqn = XcaliburXQN.FromFile(TestFiles.Data("xqn", "quan.xqn.xml"), true))
        {
            // For row one's first component, the selected set shows the user integration: area
            // 1100 and window 45, not the method area of 1000.
            XcaliburQuanResult first = xqn.BracketGroups[0].QuanResults[0];
            XcaliburQuanComponent selected = first.Selected[0];
            Assert.Equal(1100.0, selected.DetectedQuanPeak.Area);
            Assert.Equal(45.0, selected.Component.Identification.RTWindow);
            // The second component's selected entry has area 5000.
            Assert.Equal(5000.0, first.Selected[1].DetectedQuanPeak.Area);

            XcaliburQuanResult second = xqn.BracketGroups[0].QuanResults[1];
            // In row two the selected set lists both components, although its method set holds
            // only one.
            Assert.Equal(2, second.Selected.Count);
            Assert.Equal(2400.0, second.Selected[0].DetectedQuanPeak.Area);
            Assert.Equal(30.0, second.Selected[0].Component.Identification.RTWindow);
        }
    }

    [Fact]
    public void ComponentWithoutResultsOrPeakHasNoDetectedPeak()
    {
        using (XcaliburXQN xqn = XcaliburXQN.FromFile(TestFiles.Data("xqn", "quan.xqn.xml"), true))
        {
            XcaliburQuanResult second = xqn.BracketGroups[0].QuanResults[1];
            // no results for the internal standard in this row: only the selected set has it
            XcaliburQuanComponent istd = second.Selected[1];
            // The selected entry still carries the component definition, here expected retention
            // time 4.05, but has no detected peak.
            Assert.Equal("Caffeine-d3", istd.Component.Name);
            Assert.Equal(4.05, istd.Component.Identification.ExpectedRT);
            Assert.False(istd.DoesDetectedQuanPeakExist);
            Assert.Null(istd.DetectedQuanPeak);
            Assert.Equal(1, second.Method.Count);
            Assert.Equal(0, second.User.Count);

            // a manual integration that found no peak
            XcaliburQuanComponent manual = second.Manual[0];
            // A manual entry without a peak still keeps its calibration curve with both replicate
            // rows.
            Assert.Equal("Caffeine", manual.Component.Name);
            Assert.False(manual.DoesDetectedQuanPeakExist);
            Assert.Null(manual.DetectedQuanPeak);
            Assert.Equal(2, manual.CalibrationCurveData.ReplicateRows.Count);
        }
    }

    [Fact]
    public void MissingOrForeignFilesAreRejected()
    {
        // missing.xqn.xml is never created, so the same path serves both the throwing call and the
        // creating call.
        string missing = TestFiles.Data("xqn", "missing.xqn.xml");
        Assert.Throws<FileNotFoundException>(() => XcaliburXQN.FromFile(missing, true));
        Assert.Throws<FileNotFoundException>(() => XcaliburCalibrationCollection.FromFile(TestFiles.Data("xqn", "missing.cal.xml")));
        // Given the other kind of file, each factory throws IOException rather than
        // FileNotFoundException.
        Assert.Throws<IOException>(() => XcaliburXQN.FromFile(TestFiles.Data("xqn", "calibration.cal.xml"), true));
        Assert.Throws<IOException>(() => XcaliburCalibrationCollection.FromFile(TestFiles.Data("xqn", "quan.xqn.xml")));

        // With false, a missing path gives a new, empty object instead of an exception, and no
        // file is written to that path.
        using (XcaliburXQN created = XcaliburXQN.FromFile(missing, false))
        {
            Assert.True(created.NewFile);
            Assert.Equal(0, created.BracketGroups.Count);
        }
        Assert.False(File.Exists(missing));
    }
}
