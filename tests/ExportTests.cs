using System;
using System.IO;
using ThermoFisher.Foundation.IO;
using Xunit;

public class ExportTests : IDisposable
{
    private readonly string path = Path.Combine(Path.GetTempPath(), "export_" + Guid.NewGuid().ToString("N") + ".raw");
    private readonly RawFile source = Input("write", "source.raw");

    private static RawFile Input(string folder, string name)
    {
        return new RawFile(TestFiles.Data(folder, name));
    }

    public void Dispose()
    {
        source.Dispose();
        File.Delete(path);
    }

    /// <summary>
    /// Exports the scans (and their trailer extra and status records) into a new file and opens it.
    /// </summary>
    private RawFile Export(RawFile input, int[] scans, string[] keys, string[] values, Action<ExportToRawFile, RawFile> more)
    {
        using (RawFile output = new RawFile())
        {
            Assert.True(output.Open(path, OpenFlag.Create));
            using (ExportToRawFile exporter = new ExportToRawFile(output))
            {
                exporter.CopyInstID(input);
                exporter.CopyScanEventData(input);
                exporter.CopyTuneData(input);
                exporter.CopyTrailerExtraHeader(input);
                exporter.WriteSpecDataFromPcSet(input, scans);
                exporter.CopyTrailerExtra(input, scans);
                exporter.CopyStatusLog(input, scans, keys, values);
                more(exporter, output);
                Assert.True(output.Save(false));
            }
        }
        RawFile file = new RawFile(path);
        Assert.True(file.SelectInstrument(InstrumentType.MassSpec, 1));
        return file;
    }

    // Job: the whole export, every part of both scans.
    [Fact]
    public void TheChosenPartsOfAFileAreExportedIntoANewOne()
    {
        using (RawFile file = Export(source, new[] { 1, 2 }, new string[0], new string[0], (e, o) =>
        {
            e.CopyRawFileInfoFields(source);
            e.CopyRunHeaderFields(source);
            // the labels are committed with the file info
            o.AbortChanges();
        }))
        {
            Assert.Equal("Study", file.GetUserLabel(0));
            Assert.Equal("Client", file.GetUserLabel(1));
            Assert.Equal(1, file.InstrumentCount);
            Assert.Equal(2, file.LastSpectrum);
            Assert.Equal(0.5, file.StartTime);
            Assert.Equal(40.0, file.GetScan(1).GetReadings()[1].Intensity);
            Assert.True(file.GetScan(1).GetReadings()[1].Fragmented);
            Assert.Equal(60000f, file.GetScan(2).GetLabelPeaks()[0].Resolution);
            Assert.Equal(1, file.GetScan(2).GetScanIndex().ScanEventNumber);
            Assert.Equal(ScanDataType.Centroid, file.ScanEvents.Event(0, 1).ScanData);
            Assert.Equal((short)2, file.GetTrailerExtraValueForScanNumber(2, "Charge State:"));
            Assert.Equal(3.5, file.GetTuneDataValue(0, "Spray Voltage (kV):"));
            // both scans take the one record nearest their time
            Assert.Equal(2, file.StatusLogEntriesCount);
            StatusLogData status = file.GetStatusLogForRT(1.0);
            Assert.Equal(0.5, status.RT);
            Assert.Equal(new[] { "Vacuum:", "State:" }, status.LabelsArray);
            Assert.Equal("Ready", status.ValuesArray[1]);
        }
    }

    // Rules: a scan left out of the list is not copied; a number the input has no scan for is
    // skipped (no scan, trailer or status record).
    [Fact]
    public void ScansOutsideTheListOrTheInputAreSkipped()
    {
        using (RawFile file = Export(source, new[] { 2, 3 }, new string[0], new string[0], (e, o) => { }))
        {
            Assert.Equal(1, file.LastSpectrum);
            Assert.Equal(1.0, file.StartTimeOfScanPosition(1));
            Assert.Equal(2, file.GetScan(1).GetNumReadings());
            Assert.Equal(500.0, file.GetScan(1).GetReadings()[0].Intensity);
            Assert.Equal(1, file.GetScan(1).GetNrOfNoiseInfoPackets());
            Assert.Equal(1, file.TrailerExtraCount);
            Assert.Equal((short)2, file.GetTrailerExtraValueForScanNumber(1, "Charge State:"));
            Assert.Equal(1, file.StatusLogEntriesCount);
        }
    }

    // Rules: custom status keys follow the input fields, sized by the first values; later values
    // are cut to fit.
    [Fact]
    public void CustomStatusKeysAreAddedToEachRecord()
    {
        string[] keys = { "Operator:", "Batch:" };
        using (RawFile file = Export(source, new[] { 1, 2 }, keys, new[] { "Ann", "B-7" }, (e, o) =>
            e.CopyStatusLog(source, new[] { 2 }, keys, new[] { "Annabel", "" })))
        {
            Assert.Equal(3, file.StatusLogEntriesCount);
            StatusLogData first = file.GetStatusLogForRT(0.5);
            Assert.Equal(new[] { "Vacuum:", "State:", "Operator:", "Batch:" }, first.LabelsArray);
            Assert.Equal(new[] { "Ready", "Ann", "B-7" }, new[] { first.ValuesArray[1], first.ValuesArray[2], first.ValuesArray[3] });
            Assert.Equal("Ann", file.GetStatusLogForLogIndex(2, 2, false).ValuesArray[0]);
            Assert.Equal("", file.GetStatusLogForLogIndex(2, 3, false).ValuesArray[0]);
        }
    }

    // Rules: a scan number above the input's trailer count gets no trailer record, even when the
    // input has one for it.
    [Fact]
    public void ATrailerAboveTheInputsTrailerCountIsSkipped()
    {
        using (RawFile input = Input("export", "gap.raw"))
        using (RawFile file = Export(input, new[] { 1, 3 }, new string[0], new string[0], (e, o) => { }))
        {
            Assert.Equal(2, file.LastSpectrum);
            Assert.Equal(1, file.TrailerExtraCount);
            Assert.Equal((short)1, file.GetTrailerExtraValueForScanNumber(1, "Charge State:"));
            Assert.Null(file.GetTrailerExtraValueForScanNumber(2, "Charge State:"));
        }
    }
}
