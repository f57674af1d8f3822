/*
 * Tests writing devices into raw files with VIRawfile and reading them back with RawFile. The
 * cases are UV scans in a new file, a PDA device attached to an existing file, status logs on a
 * scanning device and on a status-only device, and the order of set-up calls the writer enforces.
 * ReadyDevice performs the set-up the tests share: it creates or attaches the file, then writes
 * the expected run time and the instrument ID, after which scan and status writes are accepted.
 * Each writer is disposed before the file is reopened for reading, and folder comes from the
 * TempFolderTests base.
 */
using System.IO;
using ThermoFisher.Foundation.IO;
using Xunit;

public class DeviceWriterTests : TempFolderTests
{
    /// <summary>
    /// A writer of a new file's device of that type, set up with an ID in mAU and the expected run time.
    /// </summary>
    private VIRawfile ReadyDevice(string path, InstrumentType type, bool newFile)
    {
        VIRawfile vi = new VIRawfile();
        // newFile chooses between CreateRawFile and AttachToRawFile; attaching fails for a file
        // that does not exist, as the rules test shows.
        Assert.True(newFile ? vi.CreateRawFile(path, type) : vi.AttachToRawFile(path, type));
        using (InstID id = new InstID())
        {
            id.IsValid = true;
            id.AbsorbanceUnits = AbsorbanceUnit.mAU;
            // Here the run time is written before the ID, while the rules test writes the ID
            // first, so either order is accepted; each may be written only once, and both before
            // any data.
            Assert.True(vi.WriteExpectedRunTime(12.5));
            Assert.True(vi.WriteInstID(id));
        }
        return vi;
    }

    private static UVScanData UV(params double[] values)
    {
        UVScanData data = new UVScanData();
        // The values become one scan's channel intensities; read back, channel k has position k+1,
        // so UV(3.0, 4.0) reads at positions 1 and 2.
        data.WriteData(values);
        return data;
    }

    // Jobs 1 and 2: a UV device in a new file, with its identity and channel scans.
    [Fact]
    public void ANewUVDeviceReadsBackWithItsScans()
    {
        string path = Path.Combine(folder, "uv.raw");
        using (VIRawfile vi = ReadyDevice(path, InstrumentType.UV, true))
        {
            // Each write appends one scan at the given start time, so scan numbers follow the
            // write order and the 1.0-minute scan is scan 2.
            Assert.True(vi.WriteUVScanData(UV(1.5, 2.5), 0.5));
            Assert.True(vi.WriteUVScanData(UV(3.0, 4.0), 1.0));
        }
        using (RawFile raw = new RawFile(path))
        {
            Assert.True(raw.SelectInstrument(InstrumentType.UV, 1));
            Assert.Equal(12.5, raw.GetRunHeader().ExpectedRunTime);
            using (InstID id = raw.GetInstID())
            {
                Assert.True(id.IsValid);
                Assert.Equal(AbsorbanceUnit.mAU, id.AbsorbanceUnits);
            }
            ScanStats stats = new ScanStats();
            ScanData scan = raw.GetScanFromScanNumber(2, stats);
            Assert.Equal(new[] { 3.0, 4.0 }, scan.IntensitiesArray);
            Assert.Equal(new[] { 1.0, 2.0 }, scan.PositionsArray);
            Assert.Equal(1.0, stats.StartTime);
            // TIC is the sum of the scan's channels: 3.0 + 4.0 = 7.0.
            Assert.Equal(7.0, stats.TIC);
            Assert.Equal(2, stats.NumberOfChannels);
            Assert.Equal((int)PacketType.CHANNEL_UV_DATA, stats.PacketType);
            // 0.6 minutes lies between the scans at 0.5 and 1.0 and maps to scan 1.
            Assert.Equal(1, raw.ScanNumberFromRT(0.6));
        }
    }

    // Job 2: a PDA device added to an existing file; the profile index places the values.
    [Fact]
    public void APDADeviceAttachedToAFileReadsBackAtItsWavelengths()
    {
        string path = Path.Combine(folder, "pda.raw");
        // A UV device is created and disposed first so the PDA writer has an existing file to
        // attach to; the reader later still finds exactly one UV device.
        ReadyDevice(path, InstrumentType.UV, true).Dispose();
        PDAScanData pda = new PDAScanData();
        pda.WriteData(new[] { 0.1, 0.2, 0.3, 0.4, 0.5 });
        PROF_INDEX_DATA_PKT low = new PROF_INDEX_DATA_PKT { ValidScan = true, DoubleWavStart = 200, DoubleWavStep = 2, NumberOfPackets = 2 };
        PROF_INDEX_DATA_PKT skipped = new PROF_INDEX_DATA_PKT { ValidScan = false, DoubleWavStart = 300, NumberOfPackets = 1, DataPos = 2 };
        PROF_INDEX_DATA_PKT high = new PROF_INDEX_DATA_PKT { ValidScan = true, DoubleWavStart = 400, DoubleWavStep = 10, NumberOfPackets = 2, DataPos = 3 };
        // The packets cut the five values as follows: low takes positions 0 and 1 at 200 and 202,
        // skipped covers position 2 and is marked invalid, and high takes positions 3 and 4 at 400
        // and 410.
        pda.WriteProfIndexDataPackets(new[] { low, skipped, high });
        using (VIRawfile vi = ReadyDevice(path, InstrumentType.PDA, false))
        {
            // The write time 0.25 becomes the scan's StartTime.
            Assert.True(vi.WritePDAScanData(pda, 0.25));
        }
        using (RawFile raw = new RawFile(path))
        {
            Assert.Equal(1, raw.GetInstrumentCountOfType(InstrumentType.UV));
            Assert.True(raw.SelectInstrument(InstrumentType.PDA, 1));
            ScanStats stats = new ScanStats();
            ScanData scan = raw.GetScanFromScanNumber(1, stats);
            // Positions are each packet's start plus a multiple of its step, and 0.3 from the
            // invalid packet is missing from both arrays.
            Assert.Equal(new[] { 200.0, 202.0, 400.0, 410.0 }, scan.PositionsArray);
            Assert.Equal(new[] { 0.1, 0.2, 0.4, 0.5 }, scan.IntensitiesArray);
            Assert.Equal(0.25, stats.StartTime);
            // The short and long wavelengths are the first and last kept positions, 200 and 410,
            // not the skipped 300.
            Assert.Equal(200.0, stats.ShortWavelength);
            Assert.Equal(410.0, stats.LongWavelength);
        }
    }

    // Job 3: status records: the first sets the format, the next is packed to it.
    [Fact]
    public void AStatusLogReadsBackWithItsRecords()
    {
        string path = Path.Combine(folder, "status.raw");
        using (VIRawfile vi = ReadyDevice(path, InstrumentType.UV, true))
        {
            Assert.True(vi.WriteUVScanData(UV(1.0), 0.5));
            Assert.True(vi.WriteUVScanData(UV(1.0), 1.5));
            StatusLog log = new StatusLog(3);
            log.AddRecord(0, "Pressure:", GenericDataTypes.DOUBLE, 150.25);
            log.AddRecord(1, "Lamp:", GenericDataTypes.ONOFF, true);
            log.AddRecord(2, "State:", GenericDataTypes.STRING, "Ready");
            log.RT = 0.5;
            // This first write of the log fixes the record layout for the device, including the
            // width of each string field.
            Assert.True(vi.WriteStatusLog(log));
            log.AddRecord(0, "Pressure:", GenericDataTypes.DOUBLE, 151.5);
            // "Running" is longer than "Ready", which the first write stored, so it reads back cut
            // to five characters, "Runni".
            log.AddRecord(2, "State:", GenericDataTypes.STRING, "Running");
            log.RT = 1.5;
            Assert.True(vi.WriteStatusLog(log));
        }
        using (RawFile raw = new RawFile(path))
        {
            Assert.True(raw.SelectInstrument(InstrumentType.UV, 1));
            Assert.Equal(2, raw.GetStatusLogCount());
            // Values come back as text: the double prints as "150.25" and the on/off value as
            // "On".
            StatusLogData first = raw.GetStatusLogForRT(0.5);
            Assert.Equal(new[] { "Pressure:", "Lamp:", "State:" }, first.LabelsArray);
            Assert.Equal(new[] { "150.25", "On", "Ready" }, first.ValuesArray);
            // Reads the second log's State record, checked through its RT of 1.5 and its cut
            // value.
            StatusLogData second = raw.GetStatusLogForLogIndex(1, 2, false);
            Assert.Equal(1.5, second.RT);
            Assert.Equal("Runni", second.ValuesArray[0]);
        }
    }

    // A device without scans: its status records give its time range, so they are found by time.
    [Fact]
    public void AStatusDeviceRecordsAreReadByTime()
    {
        string path = Path.Combine(folder, "status.raw");
        // A Status device has no scans, so its status log is its only timed data.
        using (VIRawfile vi = ReadyDevice(path, InstrumentType.Status, true))
        {
            StatusLog log = new StatusLog(1);
            log.AddRecord(0, "Pressure:", GenericDataTypes.DOUBLE, 1.0);
            log.RT = 0.25;
            Assert.True(vi.WriteStatusLog(log));
            log.AddRecord(0, "Pressure:", GenericDataTypes.DOUBLE, 2.0);
            log.RT = 2.0;
            Assert.True(vi.WriteStatusLog(log));
        }
        using (RawFile raw = new RawFile(path))
        {
            Assert.True(raw.SelectInstrument(InstrumentType.Status, 1));
            // The device's start and end times are those of its first and last status records,
            // 0.25 and 2.0.
            Assert.Equal(0.25, raw.StartTime);
            Assert.Equal(2.0, raw.EndTime);
            // The double 2.0 reads back as the text "2.00".
            Assert.Equal("2.00", raw.GetStatusLogForRT(2.0).ValuesArray[0]);
            // At 0.5 minutes the nearer record, the one at 0.25, is returned rather than the one
            // at 2.0.
            Assert.Equal(0.25, raw.GetStatusLogForRT(0.5).RT);
        }
    }

    [Fact]
    public void TheDeviceMustBeSetUpOnceBeforeDataIsWritten()
    {
        string path = Path.Combine(folder, "rules.raw");
        using (VIRawfile vi = new VIRawfile())
        using (InstID id = new InstID())
        {
            // Writing the ID fails before any file is created.
            Assert.False(vi.WriteInstID(id));
            Assert.True(vi.CreateRawFile(path, InstrumentType.UV));
            Assert.True(vi.WriteInstID(id));
            // The ID is accepted only once per device.
            Assert.False(vi.WriteInstID(id));
            // With the ID written but no run time, both scan writes and status writes are refused.
            Assert.False(vi.WriteUVScanData(UV(1.0), 0.5));
            Assert.False(vi.WriteStatusLog(new StatusLog(1)));
            Assert.True(vi.WriteExpectedRunTime(3.0));
            // The run time is also accepted once, and the file keeps the first value, 3.0.
            Assert.False(vi.WriteExpectedRunTime(4.0));
            // Only after both set-up writes does a scan write succeed; this scan is the UV
            // device's only scan.
            Assert.True(vi.WriteUVScanData(UV(1.0), 0.5));
        }
        using (VIRawfile vi = new VIRawfile())
        {
            Assert.False(vi.AttachToRawFile(Path.Combine(folder, "missing.raw"), InstrumentType.UV));
            // InstrumentType.None is refused as a device to create.
            Assert.False(vi.CreateRawFile(path, InstrumentType.None));
        }
        // A Status device can be attached to the same file, but it refuses UV scan data.
        using (VIRawfile vi = ReadyDevice(path, InstrumentType.Status, false))
        {
            Assert.False(vi.WriteUVScanData(UV(1.0), 0.5));
        }
        using (RawFile raw = new RawFile(path))
        {
            Assert.Equal(1, raw.GetInstrumentCountOfType(InstrumentType.Status));
            Assert.True(raw.SelectInstrument(InstrumentType.UV, 1));
            Assert.Equal(3.0, raw.GetRunHeader().ExpectedRunTime);
            // The refused writes left nothing behind: the UV device holds one scan and a run time
            // of 3.0.
            Assert.Equal(1, raw.LastSpectrum);
        }
    }
}
