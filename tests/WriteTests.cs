/*
 * Tests writing to raw files through RawFile, with each test working in its own temporary folder
 * from TempFolderTests. Many tests follow one pattern: copy the bundled source file or create a
 * new file, open it for writing with OpenForWriting, change it, Save, then reopen it with the
 * plain read constructor to check what reached disk. The asserted values depend on the known
 * contents of the source file: user label "Study", a mass-spec device with two scans, a UV device
 * and one instrument method. Other tests check behaviour in memory only: scan edits staying in the
 * scan object, the file-info record's save and convert round trip, a reader following a file saved
 * in acquisition mode, and the rules for read-only files, AbortChanges and repeated saves.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using ThermoFisher.Foundation.IO;
using Xunit;

/// <summary>
/// The temporary folder comes from TempFolderTests. xUnit creates a new instance for each test and
/// disposes it afterwards, so each test gets its own empty folder, which is deleted after the test.
/// </summary>
public class WriteTests : TempFolderTests
{
    /// <summary>
    /// Paths are built under the per-test folder, so files created here need no cleanup of their
    /// own.
    /// </summary>
    private string TempFile(string name)
    {
        return Path.Combine(folder, name);
    }

    /// <summary>
    /// A copy of the source file in the temp folder, to be opened for writing.
    /// </summary>
    private string CopyOfSource()
    {
        // Tests that write to an existing file work on this copy, so the shared source file in the
        // data folder is never changed. File.Copy throws if copy.raw already exists, so a test can
        // call this only once.
        string path = TempFile("copy.raw");
        File.Copy(TestFiles.Data("write", "source.raw"), path);
        return path;
    }

    /// <summary>
    /// This uses the parameterless constructor followed by Open, not the path constructor used for
    /// reading, so the flag (Create or ReadWrite) sets the mode. The assert fails the test at once
    /// if opening fails.
    /// </summary>
    private static RawFile OpenForWriting(string path, OpenFlag flag)
    {
        RawFile file = new RawFile();
        Assert.True(file.Open(path, flag));
        return file;
    }

    // Job 1: create a new file, write into it, save, and read it back.
    [Fact]
    public void ANewFileIsSavedAndOpensAgain()
    {
        // new.raw does not exist yet, and OpenFlag.Create makes it. The source file is opened only
        // so its instrument method can be copied in.
        string path = TempFile("new.raw");
        using (RawFile source = new RawFile(TestFiles.Data("write", "source.raw")))
        using (RawFile file = OpenForWriting(path, OpenFlag.Create))
        {
            // A file opened with Create reports IsNewFile. After it is saved and reopened, it no
            // longer does.
            Assert.True(file.IsNewFile);
            file.SetUserLabel(0, "Study");
            // The row is read from the file, edited, and passed back with UpdateSequenceRow, which
            // returns true when it is accepted.
            SequenceRow row = file.SeqRow;
            row.SampleName = "Std 1";
            row.InjVol = 2.5;
            Assert.True(file.UpdateSequenceRow(row));
            Assert.True(file.CopyInstrumentMethod(source));
            // Constructing and disposing an ExportToRawFile on the file is enough to add the
            // mass-spec device. After reopening, InstrumentCount is 1 and device 0 is MassSpec.
            using (new ExportToRawFile(file))
            {
                // the exporter adds the MS device to the new file
            }
            // On a writable file the assigned error code reads back unchanged.
            // AReadOnlyFileRefusesWrites shows the same assignment reading 0 on a read-only file.
            file.ErrorCode = 0x40120005u;
            Assert.Equal(0x40120005u, file.ErrorCode);
            // Save(false) writes a finished file, so the reopened file reports InAcquisition
            // false. ASecondSaveWritesTheLatestState shows Save(true) leaving it marked as in
            // acquisition.
            Assert.True(file.Save(false));
        }
        // Reopening with the read constructor checks the bytes on disk, not the writer's in-memory
        // state.
        using (RawFile file = new RawFile(path))
        {
            Assert.False(file.IsError);
            Assert.False(file.IsNewFile);
            Assert.False(file.InAcquisition);
            Assert.Equal("Study", file.GetUserLabel(0));
            Assert.Equal("Std 1", file.SeqRow.SampleName);
            Assert.Equal(2.5, file.SeqRow.InjVol);
            Assert.True(file.HasExperimentMethod);
            Assert.Equal(1, file.InstMethodsCount);
            Assert.Equal(1, file.InstrumentCount);
            Assert.Equal(InstrumentType.MassSpec, file.GetInstrumentType(0));
        }
    }

    // Job 2: sample information of an existing file; what was there is kept.
    [Fact]
    public void SampleInformationIsWrittenIntoAnExistingFile()
    {
        // The copy is opened ReadWrite, and every value not set below must survive the save as it
        // was read.
        string path = CopyOfSource();
        using (RawFile file = OpenForWriting(path, OpenFlag.ReadWrite))
        {
            // Label 1 holds a non-ASCII character to check that text round-trips. Label 0 is left
            // alone and must still read "Study" afterwards.
            file.SetUserLabel(1, "Lab \u00e9 2");
            SequenceRow row = file.SeqRow;
            row.SampleName = "QC 1";
            row.DilFactor = 0.5;
            Assert.True(file.UpdateSequenceRow(row));
            // The auto-sampler record follows the same pattern as the sequence row: read, edit,
            // then UpdateAutoSamplerInfo.
            AutoSampler sampler = file.AutoSamplerInfo;
            sampler.VialIndex = 12;
            sampler.TrayName = "Tray B";
            Assert.True(file.UpdateAutoSamplerInfo(sampler));
            Assert.True(file.Save(false));
        }
        using (RawFile file = new RawFile(path))
        {
            Assert.Equal("Study", file.GetUserLabel(0));
            Assert.Equal("Lab \u00e9 2", file.GetUserLabel(1));
            Assert.Equal("QC 1", file.SeqRow.SampleName);
            // SampleId "S-1" and VialsPerTray 96 were never set. They survive because each edit
            // started from the record as read from the file.
            Assert.Equal("S-1", file.SeqRow.SampleId);
            Assert.Equal(0.5, file.SeqRow.DilFactor);
            Assert.Equal(12, file.AutoSamplerInfo.VialIndex);
            Assert.Equal(96, file.AutoSamplerInfo.VialsPerTray);
            Assert.Equal("Tray B", file.AutoSamplerInfo.TrayName);
            Assert.True(file.HasExperimentMethod);
            Assert.Equal(1, file.InstMethodsCount);
            // the device data read from the file is written back as it was
            Assert.True(file.SelectInstrument(InstrumentType.MassSpec, 1));
            // The source's MS device has two scans. Scan 1 has three readings, the second of them
            // fragmented, and scan 2 carries label peaks and one noise packet.
            Assert.Equal(2, file.LastSpectrum);
            Assert.Equal(3, file.GetScan(1).GetNumReadings());
            Assert.True(file.GetScan(1).GetReadings()[1].Fragmented);
            LABELPEAK label = file.GetScan(2).GetLabelPeaks()[0];
            Assert.Equal(180.25, label.Mass);
            Assert.Equal(60000f, label.Resolution);
            Assert.Equal(1, file.GetScan(2).GetNrOfNoiseInfoPackets());
            Assert.Equal(1, file.GetStatusLogCount());
            Assert.Equal((short)2, file.GetTrailerExtraValueForScanNumber(2, "Charge State:"));
            Assert.Equal(3.5, file.GetTuneDataValue(0, "Spray Voltage (kV):"));
            Assert.Equal(1, file.GetVirtualDataObject().GetErrorCount());
            // Selecting the UV device changes what GetScan reads, so the last check reads the UV
            // channel's first reading, not an MS scan.
            Assert.True(file.SelectInstrument(InstrumentType.UV, 1));
            Assert.Equal(new[] { "254 nm" }, file.GetInstrumentChannelLabels(InstrumentType.UV, 1));
            Assert.Equal(0.25, file.GetScan(1).GetReadings()[0].Intensity);
        }
    }

    // Job 3: a device's status-log layout, written through its device object.
    [Fact]
    public void AStatusLogHeaderIsWrittenThroughTheDeviceObject()
    {
        string path = CopyOfSource();
        using (RawFile file = OpenForWriting(path, OpenFlag.ReadWrite))
        using (GenericDataHeader header = new GenericDataHeader())
        {
            // Fields sets the item count first, and ItemData then fills items 0 and 1 by index.
            // For Pressure the number 3 is stored as StringLengthOrPrecision and the extra true as
            // IsScientificNotation, as the checks after reopening confirm.
            header.Fields = 2;
            header.ItemData(0, "Lamp:", GenericDataTypes.ONOFF, 0);
            header.ItemData(1, "Pressure:", GenericDataTypes.DOUBLE, 3, true);
            // The device object is fetched by detector type. The UV device's status log has no
            // records, so its layout can be replaced and reads back with two fields straight away.
            VirtualData uv = file.GetVirtualDataObject(XcaliburDetectorType.UV);
            Assert.True(uv.WriteStatusLogHeader(header));
            Assert.Equal(2, uv.StatusLogHeader().Fields);
            // the MS device's status log has records: its layout stays
            VirtualData ms = file.GetVirtualDataObject(XcaliburDetectorType.MS);
            // The refused write returns false and leaves the MS header's first label as "Vacuum:",
            // so a failed write changes nothing.
            Assert.False(ms.WriteStatusLogHeader(header));
            Assert.Equal("Vacuum:", ms.StatusLogHeader()[0].Label);
            // The same MS device object still reads the error log (one error) and run header (last
            // spectrum 2) from the file.
            Assert.Equal(1, ms.GetErrorCount());
            Assert.Equal(2, ms.GetRunHeader().LastSpectrum);
            Assert.NotNull(file.GetVirtualMS());
            Assert.True(file.Save(false));
        }
        using (RawFile file = new RawFile(path))
        {
            Assert.True(file.SelectInstrument(InstrumentType.UV, 1));
            // After reopening, the header is read through the device object of the selected
            // instrument, with no detector-type argument.
            GenericDataHeader header = file.GetVirtualDataObject().StatusLogHeader();
            Assert.Equal(2, header.Fields);
            Assert.Equal("Lamp:", header[0].Label);
            Assert.Equal(GenericDataTypes.ONOFF, header[0].DataType);
            Assert.Equal("Pressure:", header[1].Label);
            Assert.Equal(GenericDataTypes.DOUBLE, header[1].DataType);
            Assert.Equal(3u, header[1].StringLengthOrPrecision);
            Assert.True(header[1].IsScientificNotation);
            // The new layout arrives without records, so the UV status log count is 0.
            Assert.Equal(0, file.GetStatusLogCount());
        }
    }

    // Job 3: a UV-type device's identity and expected run time, written through its VirtualUV.
    [Fact]
    public void AUVDeviceIdentityIsWrittenThroughTheSelectedVirtualUV()
    {
        string path = CopyOfSource();
        using (RawFile file = OpenForWriting(path, OpenFlag.ReadWrite))
        {
            // SelectedVirtualUV is null while the MS device is selected. It becomes non-null once
            // the UV device is selected.
            Assert.True(file.SelectInstrument(InstrumentType.MassSpec, 1));
            Assert.Null(file.SelectedVirtualUV);
            Assert.True(file.SelectInstrument(InstrumentType.UV, 1));
            VirtualUV uv = file.SelectedVirtualUV;
            // Only IsValid and AbsorbanceUnits are set on the InstID. It is disposed after
            // WriteInstIDData has returned.
            using (InstID id = new InstID())
            {
                id.IsValid = true;
                id.AbsorbanceUnits = AbsorbanceUnit.uAU;
                Assert.True(uv.WriteInstIDData(id));
            }
            // The written run time is read back as ExpectedRuntime of the UV device after
            // reopening.
            Assert.True(uv.WriteInstExpectedRunTime(7.5));
            Assert.True(file.Save(false));
        }
        using (RawFile file = new RawFile(path))
        {
            Assert.True(file.SelectInstrument(InstrumentType.UV, 1));
            Assert.Equal(7.5, file.ExpectedRuntime);
            Assert.Equal(AbsorbanceUnit.uAU, file.GetInstID().AbsorbanceUnits);
        }
    }

    // Job 4 (the scan before it is written): edits change the scan object, not the file's scan.
    [Fact]
    public void EditingAScanChangesTheScanObjectOnly()
    {
        // The source file is opened with the read constructor, so these edits cannot reach disk.
        // They act only on the RawScan objects returned by GetScan.
        using (RawFile file = new RawFile(TestFiles.Data("write", "source.raw")))
        {
            Assert.True(file.SelectInstrument(InstrumentType.MassSpec, 1));
            // Scan 2 supplies the label peaks and noise packets that are copied into scan 1.
            RawScan source = file.GetScan(2);
            RawScan scan = file.GetScan(1);
            // Going from one segment to two adds an empty segment 1. Giving it the range 400 to
            // 500 raises the scan index's HighMass to 500, while LowMass stays at 100 from segment
            // 0.
            scan.SetNumberOfSegments(2);
            scan.SetSegmentMassRange(400.0, 500.0, 1);
            LABELPEAK[] labels = source.GetLabelPeaks();
            // Charge is changed on the array returned by GetLabelPeaks before that array is passed
            // to SetLabelPeaks.
            labels[0].Charge = 3;
            Assert.True(scan.SetLabelPeaks(labels));
            Assert.True(scan.SetNoiseInfoPackets(source.GetNoiseInfoPackets()));
            scan.MassResolution = 0.125;
            Assert.Equal(2, scan.GetNumSegments());
            Assert.Equal(3, scan.GetNumReadings(0));
            Assert.Equal(0, scan.GetNumReadings(1));
            Assert.Equal(100.0, scan.GetScanIndex().LowMass);
            Assert.Equal(500.0, scan.GetScanIndex().HighMass);
            Assert.Equal((byte)3, scan.GetLabelPeaks()[0].Charge);
            Assert.Equal(180f, scan.GetNoiseInfoPackets()[0].Mass);
            Assert.Equal(0.125, scan.MassResolution);
            // the label array was copied: changing the caller's array changes nothing
            labels[0].Charge = 4;
            Assert.Equal((byte)3, scan.GetLabelPeaks()[0].Charge);
            // Setting zero segments drops every reading: segment 0 then reports none and the
            // index's PacketCount is 0.
            scan.SetNumberOfSegments(0);
            Assert.Equal(0, scan.GetNumReadings(0));
            Assert.Equal(0, scan.GetScanIndex().PacketCount);
            // the file still has its scan as read
            RawScan again = file.GetScan(1);
            // A fresh GetScan(1) reads the file again and shows the original scan: one segment,
            // three readings, no label data and mass resolution 0.5.
            Assert.Equal(1, again.GetNumSegments());
            Assert.Equal(3, again.GetNumReadings());
            Assert.Null(again.GetLabelData());
            Assert.Equal(0.5, again.MassResolution);
        }
    }

    // Job 4: scans are written with their events; the run header follows.
    [Fact]
    public void ScansAreWrittenWithTheirEvents()
    {
        string path = CopyOfSource();
        using (RawFile file = OpenForWriting(path, OpenFlag.ReadWrite))
        {
            Assert.True(file.SelectInstrument(InstrumentType.MassSpec, 1));
            // Scan 2 is edited as in EditingAScanChangesTheScanObjectOnly. Each WriteInstData call
            // below appends a scan after the last one, so the two calls make scans 3 and 4.
            RawScan scan = file.GetScan(2);
            scan.SetNumberOfSegments(2);
            scan.SetSegmentMassRange(400.0, 600.0, 1);
            scan.MassResolution = 0.25;
            // Only ScanData and MSOrder are set on the event; all other properties keep the
            // constructor's values.
            ScanEvent ms2 = new ScanEvent();
            ms2.ScanData = ScanDataType.Centroid;
            ms2.MSOrder = MSOrderType.Ms2;
            // a new event goes into the device's table as event 2
            Assert.True(scan.WriteInstData(ms2));
            // an event the table has is used again
            Assert.True(file.GetScan(1).WriteInstData(file.ScanEvents.Event(0, 0)));
            // Two scans were appended to the source's two, so LastSpectrum is 4. The event table
            // held events 0 and 1, and the one new event makes three.
            Assert.Equal(4, file.LastSpectrum);
            Assert.Equal(3, file.ScanEvents.ScanEvents);
            Assert.True(file.Save(false));
        }
        using (RawFile file = new RawFile(path))
        {
            Assert.True(file.SelectInstrument(InstrumentType.MassSpec, 1));
            // The run header follows the new scans. The spectrum range is 1 to 4, HighMass is 600
            // from the edited segment in scan 3, and EndTime is 1.0.
            Assert.Equal(1, file.FirstSpectrum);
            Assert.Equal(4, file.LastSpectrum);
            Assert.Equal(600.0, file.HighMass);
            Assert.Equal(1.0, file.EndTime);
            RawScan scan = file.GetScan(3);
            // Scan 3 is the edited copy of scan 2. Segment 0 keeps its two readings and label
            // peaks, segment 1 exists, and the scan refers to event 2.
            Assert.Equal(2, scan.GetNumSegments());
            Assert.Equal(2, scan.GetNumReadings(0));
            Assert.Equal(180.25, scan.GetReadings(0)[0].Position);
            Assert.Equal(60000f, scan.GetLabelPeaks()[0].Resolution);
            Assert.Equal(0.25, scan.MassResolution);
            Assert.Equal(1.0, file.StartTimeOfScanPosition(3));
            Assert.Equal(2, scan.GetScanIndex().ScanEventNumber);
            Assert.Equal(MSOrderType.Ms2, file.ScanEvents.Event(0, 2).MSOrder);
            // Scan 4 is scan 1 written with table event 0, so it refers to event 0 and keeps its
            // three readings.
            Assert.Equal(0, file.GetScan(4).GetScanIndex().ScanEventNumber);
            Assert.Equal(3, file.GetScan(4).GetNumReadings());
        }
    }

    // Job 5: the file-info record, a copy of the file's, edited, stored and read again.
    [Fact]
    public void TheFileInfoRecordIsEditedStoredAndReadAgain()
    {
        using (RawFile file = new RawFile(TestFiles.Data("write", "source.raw")))
        using (RawFileInfo info = file.RawFileInfoObject())
        {
            // As read, the record lists two controllers, one of them EMS, MS data at offset 4096,
            // and an experiment method.
            Assert.Equal(2, info.NumberOfVirtualControllers);
            Assert.Equal(4096L, info.MSDataOffset);
            Assert.Equal(1, info.NumberOfVirtualControllersOfType(XcaliburDetectorType.EMS));
            Assert.True(info.HasExpMethod);
            // The new entry is added at the index GetNextAvailableControllerIndex returns, taking
            // the count from two to three.
            using (VIRTUALCONTROLLERINFO controller = new VIRTUALCONTROLLERINFO())
            {
                controller.EnumVirtualDeviceType = XcaliburDetectorType.XuvDevice;
                controller.VirtualDeviceIndex = 1;
                controller.Offset = 8192L;
                info.AddControllerInfo(controller, info.GetNextAvailableControllerIndex);
                // Clone gives an independent entry: changing the clone's Offset leaves the
                // original at 8192.
                using (VIRTUALCONTROLLERINFO clone = (VIRTUALCONTROLLERINFO)controller.Clone())
                {
                    clone.Offset = 1L;
                    Assert.Equal(8192L, controller.Offset);
                }
            }
            // VirtualControllerData(0, analog) overwrites entry 0 with an analog entry. The EMS
            // count drops from 1 to 0, the total stays 3, and the XuvDevice entry counts as a
            // second EUV.
            using (VIRTUALCONTROLLERINFO analog = new VIRTUALCONTROLLERINFO())
            {
                analog.EnumVirtualDeviceType = XcaliburDetectorType.XmsAnalogDevice;
                info.VirtualControllerData(0, analog);
            }
            Assert.Equal(0, info.NumberOfVirtualControllersOfType(XcaliburDetectorType.EMS));
            info.InAcquisition = true;
            info.MSDataOffset = 1L;
            Assert.Equal(3, info.NumberOfVirtualControllers);
            Assert.Equal(2, info.NumberOfVirtualControllersOfType(XcaliburDetectorType.EUV));
            // the file's own record is not changed
            Assert.Equal(2, file.InstrumentCount);
            Assert.False(file.InAcquisition);

            // OnSave takes the raw native handle of the open stream and returns 1 on success. The
            // using block closes the stream before its bytes are read back.
            string stored = Path.Combine(folder, "info.bin");
            using (FileStream stream = File.Create(stored))
            {
                Assert.Equal(1, info.OnSave(stream.SafeFileHandle.DangerousGetHandle()));
            }
            // The saved bytes are copied to offset 16 of a buffer 16 bytes longer than the file.
            // OnConvert below is then given 16 as its start offset.
            byte[] buffer = new byte[File.ReadAllBytes(stored).Length + 16];
            Array.Copy(File.ReadAllBytes(stored), 0, buffer, 16, buffer.Length - 16);
            // The buffer is pinned so its address stays fixed while it is read through a raw
            // pointer. The finally block frees the pin even if an assert throws.
            GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                using (RawFileInfo back = new RawFileInfo())
                {
                    // With 67 as the last argument OnConvert returns 0. With 66 it returns 1 and
                    // loads the record, with the same counts, acquisition flag and offset as the
                    // edited copy.
                    Assert.Equal(0, back.OnConvert(pin.AddrOfPinnedObject(), 16u, true, 67));
                    Assert.Equal(1, back.OnConvert(pin.AddrOfPinnedObject(), 16u, true, 66));
                    Assert.Equal(3, back.NumberOfVirtualControllers);
                    Assert.Equal(2, back.NumberOfVirtualControllersOfType(XcaliburDetectorType.EUV));
                    Assert.Equal(1, back.NumberOfVirtualControllersOfType(XcaliburDetectorType.EMsAnalog));
                    Assert.True(back.InAcquisition);
                    Assert.Equal(1L, back.MSDataOffset);
                    // a record of no file has nothing to remap
                    Assert.Equal(0, back.ReMapViewOfFile());
                    // OnCreate resets the record to an empty one: no controllers and no experiment
                    // method.
                    Assert.Equal(1, back.OnCreate());
                    Assert.Equal(0, back.NumberOfVirtualControllers);
                    Assert.False(back.HasExpMethod);
                }
            }
            finally
            {
                pin.Free();
            }
            // the copy reads its file again
            Assert.Equal(1, info.ReMapViewOfFile());
            // ReMapViewOfFile discards the copy's edits. Controller count, MS offset, EMS count
            // and acquisition flag are back to the file's values.
            Assert.Equal(2, info.NumberOfVirtualControllers);
            Assert.Equal(4096L, info.MSDataOffset);
            Assert.Equal(1, info.NumberOfVirtualControllersOfType(XcaliburDetectorType.EMS));
            Assert.False(info.InAcquisition);
        }
    }

    // Job 6: a reader follows a file that is still being written.
    [Fact]
    public void AReaderFollowsAFileInAcquisition()
    {
        string path = TempFile("acq.raw");
        // The new file gets its MS device from an empty exporter block, as in
        // ANewFileIsSavedAndOpensAgain.
        using (RawFile writer = OpenForWriting(path, OpenFlag.Create))
        {
            using (new ExportToRawFile(writer))
            {
            }
            writer.SetUserLabel(0, "first");
            // Save(true) keeps the file marked as in acquisition, and the reader opened next
            // reports InAcquisition true.
            Assert.True(writer.Save(true));
            RawFile source = new RawFile(TestFiles.Data("write", "source.raw"));
            Assert.True(source.SelectInstrument(InstrumentType.MassSpec, 1));
            using (RawFile reader = new RawFile(path))
            {
                Assert.True(reader.InAcquisition);
                Assert.True(reader.SelectInstrument(InstrumentType.MassSpec, 1));
                writer.SetUserLabel(0, "second");
                SequenceRow row = writer.SeqRow;
                row.SampleName = "growing";
                writer.UpdateSequenceRow(row);
                // A second exporter copies the source's scan events and then writes the source's
                // scans 1 and 2 into the writer's MS device.
                using (ExportToRawFile exporter = new ExportToRawFile(writer))
                {
                    exporter.CopyScanEventData(source);
                    exporter.WriteSpecDataFromPcSet(source, new[] { 1, 2 });
                }
                Assert.True(writer.Save(true));
                // Until it refreshes, the reader still shows the state from when it opened: label
                // "first" and no spectra.
                Assert.Equal("first", reader.GetUserLabel(0));
                Assert.Equal(0, reader.LastSpectrum);
                // RefreshViewOfFile picks up the writer's second save (new label, sample name, two
                // scans), and the MS device stays selected.
                Assert.True(reader.RefreshViewOfFile());
                Assert.Equal("second", reader.GetUserLabel(0));
                Assert.Equal("growing", reader.SeqRow.SampleName);
                Assert.Equal(2, reader.LastSpectrum);
                Assert.Equal(2, reader.GetScan(2).GetNumReadings());
                Assert.Equal(InstrumentType.MassSpec, reader.SelectedInstrument.Type);
                // Save(false) finishes the file. ReMapViewOfFile then reads it again, and the
                // reader reports InAcquisition false.
                Assert.True(writer.Save(false));
                Assert.True(reader.ReMapViewOfFile());
                Assert.False(reader.InAcquisition);
                // a finished file is not refreshed
                Assert.False(reader.RefreshViewOfFile());
            }
            source.Dispose();
        }
    }

    // Rules: a read-only file refuses every write.
    [Fact]
    public void AReadOnlyFileRefusesWrites()
    {
        string path = CopyOfSource();
        // The file's bytes are compared before and after, to show that no refused call wrote
        // anything.
        byte[] before = File.ReadAllBytes(path);
        using (RawFile source = new RawFile(TestFiles.Data("write", "source.raw")))
        using (RawFile file = new RawFile(path))
        using (GenericDataHeader header = new GenericDataHeader())
        {
            header.Fields = 1;
            header.ItemData(0, "Lamp:", GenericDataTypes.ONOFF, 0);
            // The copy was opened with the read constructor, so each write call returns false.
            Assert.False(file.UpdateSequenceRow(new SequenceRow()));
            Assert.False(file.UpdateAutoSamplerInfo(new AutoSampler()));
            Assert.False(file.CopyInstrumentMethod(source));
            Assert.False(file.GetVirtualDataObject(XcaliburDetectorType.UV).WriteStatusLogHeader(header));
            // The source is selected so GetScan(1) works, and writing that scan fails because the
            // source is read-only too.
            Assert.True(source.SelectInstrument(InstrumentType.MassSpec, 1));
            Assert.False(source.GetScan(1).WriteInstData(new ScanEvent()));
            // On a read-only file the error code assignment is ignored and the code reads 0.
            file.ErrorCode = 0x40120005u;
            Assert.Equal(0u, file.ErrorCode);
            // Neither ShouldSaveChanges nor AbortChanges makes the file writable. Save still
            // returns false and the sample name is still the file's "Blank".
            file.ShouldSaveChanges = true;
            file.AbortChanges();
            Assert.False(file.Save(false));
            Assert.Equal("Blank", file.SeqRow.SampleName);
        }
        Assert.Equal(before, File.ReadAllBytes(path));
    }

    // Rules: AbortChanges goes back to the last commit point (ShouldSaveChanges = true or a Save).
    [Fact]
    public void AbortChangesGoesBackToTheLastCommit()
    {
        string path = TempFile("abort.raw");
        using (RawFile file = OpenForWriting(path, OpenFlag.Create))
        {
            // The first commit point: sample name "A" is committed by setting ShouldSaveChanges to
            // true.
            SequenceRow row = file.SeqRow;
            row.SampleName = "A";
            file.UpdateSequenceRow(row);
            file.ShouldSaveChanges = true;
            // Changes after that commit are name "B", label 2, and the MS device added by the
            // exporter.
            row.SampleName = "B";
            file.UpdateSequenceRow(row);
            file.SetUserLabel(2, "dropped");
            using (new ExportToRawFile(file))
            {
            }
            Assert.Equal(1, file.InstrumentCount);
            // Setting ShouldSaveChanges to false rolls back to the commit: name "A", an empty
            // label 2 and no devices. Because nothing was saved, the file never appears on disk.
            file.ShouldSaveChanges = false;
            Assert.Equal("A", file.SeqRow.SampleName);
            Assert.Equal("", file.GetUserLabel(2));
            Assert.Equal(0, file.InstrumentCount);
            Assert.False(File.Exists(path));
        }

        string copy = CopyOfSource();
        using (RawFile file = OpenForWriting(copy, OpenFlag.ReadWrite))
        {
            // For an existing file, AbortChanges drops the unsaved label and restores "Study" as
            // read from the file.
            file.SetUserLabel(0, "changed");
            file.AbortChanges();
            Assert.Equal("Study", file.GetUserLabel(0));
            file.SetUserLabel(0, "saved");
            // A Save is also a commit point, so the later abort returns to "saved", not to
            // "Study".
            Assert.True(file.Save(false));
            file.SetUserLabel(0, "not saved");
            file.AbortChanges();
            Assert.Equal("saved", file.GetUserLabel(0));
        }
    }

    // Rules: a second Save writes the state at that time.
    [Fact]
    public void ASecondSaveWritesTheLatestState()
    {
        string path = CopyOfSource();
        using (RawFile file = OpenForWriting(path, OpenFlag.ReadWrite))
        {
            // Label 4 is saved twice. The reopened file holds the second value and reads as in
            // acquisition, because the last Save passed true.
            file.SetUserLabel(4, "one");
            Assert.True(file.Save(false));
            file.SetUserLabel(4, "two");
            Assert.True(file.Save(true));
        }
        using (RawFile file = new RawFile(path))
        {
            Assert.Equal("two", file.GetUserLabel(4));
            Assert.True(file.InAcquisition);
            // The source's MS scans are still intact after two saves.
            Assert.True(file.SelectInstrument(InstrumentType.MassSpec, 1));
            Assert.Equal(2, file.GetScan(2).GetNumReadings());
        }
    }
}
