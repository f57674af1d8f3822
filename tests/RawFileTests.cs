/*
 * Exercises an acquisition-file reader through its public members. It covers opening and closing
 * with error codes, listing devices and selecting one, and reading the selected device's identity,
 * run header, sample row and autosampler data. Most members answer for whichever device
 * SelectInstrument chose last, so tests select before reading and reselect to show that values
 * follow the selection. Run-header and file-info objects come back as disposable copies of their
 * own. The last test checks that disposing such a record twice still leaves later records with
 * separate memory.
 */
using System;
using System.Reflection;
using ThermoFisher.Foundation.IO;
using Xunit;

public class RawFileTests
{
    /// <summary>
    /// These are the codes the failure cases expect in ErrorCode: one for a path that does not
    /// exist, one shared by every file that exists but cannot be read as this format.
    /// </summary>
    private const uint FileNotFound = 0x80070002u;
    private const uint BadFormat = 0x8007000Bu;

    // Job 1: open, read the state, close.
    [Fact]
    public void OpenReadsStateAndCloseCloses()
    {
        // Built empty and then opened with Open; the block further down shows that the constructor
        // taking a path opens the file at once.
        RawFile raw = new RawFile();
        Assert.True(raw.Open(TestFiles.Data("raw", "sample.raw")));
        Assert.True(raw.IsOpen);
        Assert.Equal(63, raw.Version);
        Assert.False(raw.IsError);
        Assert.False(raw.IsWarning);
        Assert.False(raw.IsNewFile);
        Assert.Equal(0u, raw.ErrorCode);
        Assert.False(raw.InAcquisition);
        // After Close the state getters fall back, and Version reading -1 is how the test tells
        // that nothing is open.
        raw.Close();
        Assert.False(raw.IsOpen);
        Assert.Equal(-1, raw.Version);

        // pda.raw carries a later format version and is still marked as in acquisition, unlike
        // sample.raw.
        using (RawFile pda = new RawFile(TestFiles.Data("raw", "pda.raw")))
        {
            Assert.True(pda.IsOpen);
            Assert.Equal(66, pda.Version);
            Assert.True(pda.InAcquisition);
        }
    }

    /// <summary>
    /// Each row pairs a file with the code left in ErrorCode: the missing file gets FileNotFound,
    /// and the three files that exist but are not of this format all get BadFormat.
    /// </summary>
    [Theory]
    [InlineData("missing.raw", FileNotFound)]
    [InlineData("text.raw", BadFormat)]
    [InlineData("wrongroot.raw", BadFormat)]
    [InlineData("longtext.raw", BadFormat)]
    public void OpenFailsOnAFileThatIsNoRawFile(string name, uint code)
    {
        using (RawFile raw = new RawFile())
        {
            // Open reports failure through its return value and leaves the reason in IsError and
            // ErrorCode instead of throwing.
            Assert.False(raw.Open(TestFiles.Data("raw", name), OpenFlag.ReadOnly));
            Assert.False(raw.IsOpen);
            Assert.True(raw.IsError);
            Assert.Equal(code, raw.ErrorCode);
        }
    }

    [Fact]
    public void AFailedOpenClosesTheFileOpenBefore()
    {
        using (RawFile raw = new RawFile(TestFiles.Data("raw", "sample.raw")))
        {
            // A failed Open on an object that already holds a file drops that file first, so
            // InstrumentCount reads -1, the value for no open file, instead of sample.raw's 3.
            Assert.False(raw.Open(TestFiles.Data("raw", "text.raw")));
            Assert.False(raw.IsOpen);
            Assert.Equal(-1, raw.InstrumentCount);
            // The same object can then open another file, so a failed Open leaves it reusable.
            Assert.True(raw.Open(TestFiles.Data("raw", "pda.raw")));
            Assert.Equal(2, raw.InstrumentCount);
        }
    }

    // Job 2: list and select devices.
    [Fact]
    public void DevicesAreListedAndSelectedInControllerOrder()
    {
        using (RawFile raw = new RawFile(TestFiles.Data("raw", "sample.raw")))
        {
            // sample.raw lists three devices in controller order MS, UV, MS; asking for the type
            // at position 3, one past the end, gives None rather than an error.
            Assert.Equal(3, raw.InstrumentCount);
            Assert.Equal(InstrumentType.MassSpec, raw.GetInstrumentType(0));
            Assert.Equal(InstrumentType.UV, raw.GetInstrumentType(1));
            Assert.Equal(InstrumentType.MassSpec, raw.GetInstrumentType(2));
            Assert.Equal(InstrumentType.None, raw.GetInstrumentType(3));
            // Counts per type come from the same list: two MS devices, and zero for a type that
            // does not occur.
            Assert.Equal(2, raw.GetInstrumentCountOfType(InstrumentType.MassSpec));
            Assert.Equal(0, raw.GetInstrumentCountOfType(InstrumentType.PDA));
            Assert.True(raw.IsThereMSData);
            // Nothing is selected right after opening, so members that depend on the selection
            // have nothing to read yet.
            Assert.Null(raw.SelectedInstrument);

            // The number passed with a type counts devices of that type from 1, so MassSpec 2 is
            // the second MS device; its FirstSpectrum of 3 differs from the first MS device's 1
            // seen in RunHeaderOfTheSelectedDevice.
            Assert.True(raw.SelectInstrument(InstrumentType.MassSpec, 2));
            InstrumentTypeInfo selected = raw.SelectedInstrument;
            Assert.Equal(InstrumentType.MassSpec, selected.Type);
            Assert.Equal(2, selected.Index);
            Assert.Equal(3, raw.FirstSpectrum);

            // ControllerNumberToIndex maps a per-type number to the zero-based position in the
            // whole list: MS 2 sits at position 2 and UV 1 at position 1, while a type the file
            // lacks gives -1.
            Assert.Equal(2, raw.ControllerNumberToIndex(XcaliburDetectorType.MS, 2));
            Assert.Equal(1, raw.ControllerNumberToIndex(XcaliburDetectorType.UV, 1));
            Assert.Equal(-1, raw.ControllerNumberToIndex(XcaliburDetectorType.PDA, 1));
            Assert.Equal(-1, raw.ControllerNumberToIndex(XcaliburDetectorType.XStatusDevice, 1));

            // The UV device, whichever device is selected; no type gives the selected one.
            Assert.Equal(200.0, raw.GetVirtualDataObject(XcaliburDetectorType.UV).GetRunHeader().LowMass);
            Assert.Equal(100.0, raw.GetVirtualDataObject().GetRunHeader().LowMass);
        }
        using (RawFile pda = new RawFile(TestFiles.Data("raw", "pda.raw")))
        {
            Assert.False(pda.IsThereMSData);
            // pda.raw has no MS device; asking for one still returns an object, but its run header
            // is null.
            Assert.Null(pda.GetVirtualDataObject(XcaliburDetectorType.MS).GetRunHeader());
            // PDA and Status devices by their detector types
            Assert.Equal(1, pda.ControllerNumberToIndex(XcaliburDetectorType.XStatusDevice, 1));
            // The status device's run header names its own detector type, so the virtual object is
            // picked by type and not by the current selection.
            Assert.Equal(XcaliburDetectorType.XStatusDevice, pda.GetVirtualDataObject(XcaliburDetectorType.XStatusDevice).GetRunHeader().EnumVirtualDeviceType);
            using (RawFileInfo info = pda.RawFileInfoObject())
            {
                // The file info counts devices by detector type as well, and its counts agree with
                // the lookup above.
                Assert.Equal(1, info.NumberOfVirtualControllersOfType(XcaliburDetectorType.PDA));
                Assert.Equal(1, info.NumberOfVirtualControllersOfType(XcaliburDetectorType.XStatusDevice));
            }
        }
    }

    [Fact]
    public void SelectingADeviceTheFileLacksKeepsTheSelection()
    {
        using (RawFile raw = new RawFile(TestFiles.Data("raw", "sample.raw")))
        {
            // UV 1 is selected first so that the failed calls below can be seen to leave it in
            // place.
            Assert.True(raw.SelectInstrument(InstrumentType.UV, 1));
            // Each of these fails without changing the selection: there are only two MS devices,
            // there is no PDA device, and per-type numbers start at 1, so UV 0 names nothing.
            Assert.False(raw.SelectInstrument(InstrumentType.MassSpec, 3));
            Assert.False(raw.SelectInstrument(InstrumentType.PDA, 1));
            Assert.False(raw.SelectInstrument(InstrumentType.UV, 0));
            Assert.Equal(InstrumentType.UV, raw.SelectedInstrument.Type);
            // LastSpectrum 600 belongs to the UV device, which confirms that reads still go to the
            // selection made first.
            Assert.Equal(600, raw.LastSpectrum);
        }
    }

    // Job 3: the device's identity.
    [Fact]
    public void InstIDOfTheSelectedDevice()
    {
        using (RawFile raw = new RawFile(TestFiles.Data("raw", "sample.raw")))
        {
            // With no device selected there is no identity to return, so GetInstID gives null.
            Assert.Null(raw.GetInstID());
            Assert.True(raw.SelectInstrument(InstrumentType.UV, 1));
            using (InstID id = raw.GetInstID())
            {
                Assert.Equal(2, id.ChannelLabels);
                // ChannelLabel takes a zero-based index: with the labels 254 nm and 280 nm, index
                // 1 gives the second label, and index 2, past both labels, gives an empty string.
                Assert.Equal("280 nm", id.ChannelLabel(1));
                Assert.Equal("", id.ChannelLabel(2));
                Assert.True(id.IsValid);
                Assert.Equal(AbsorbanceUnit.mAU, id.AbsorbanceUnits);
            }
            Assert.Equal(2, raw.InstChannelLabelsCount);
            // GetInstrumentChannelLabels looks the device up by type and number instead of using
            // the selection, and for an MS device or a missing PDA device it returns an empty
            // array, not null.
            Assert.Equal(new[] { "254 nm", "280 nm" }, raw.GetInstrumentChannelLabels(InstrumentType.UV, 1));
            Assert.Empty(raw.GetInstrumentChannelLabels(InstrumentType.MassSpec, 1));
            Assert.Empty(raw.GetInstrumentChannelLabels(InstrumentType.PDA, 1));

            Assert.True(raw.SelectInstrument(InstrumentType.MassSpec, 2));
            using (InstID id = raw.GetInstID())
            {
                // An MS device carries no channel labels, and its identity reports IsValid as
                // false.
                Assert.Equal(0, id.ChannelLabels);
                Assert.False(id.IsValid);
            }
        }
    }

    // Job 4: the run header and summary of the selected device.
    [Fact]
    public void RunHeaderOfTheSelectedDevice()
    {
        using (RawFile raw = new RawFile(TestFiles.Data("raw", "sample.raw")))
        {
            // The getters below expose the first MS device's run-header values directly on the
            // file object; scans 1 through 250 give a SpectraCount of 250.
            Assert.True(raw.SelectInstrument(InstrumentType.MassSpec, 1));
            Assert.Equal(50.5, raw.LowMass);
            Assert.Equal(1500.25, raw.HighMass);
            Assert.Equal(0.012, raw.StartTime);
            Assert.Equal(12.5, raw.EndTime);
            Assert.Equal(1, raw.FirstSpectrum);
            Assert.Equal(250, raw.LastSpectrum);
            Assert.Equal(250, raw.SpectraCount);
            Assert.Equal(0.5, raw.MassResolution);
            Assert.Equal(13.0, raw.ExpectedRuntime);
            Assert.Equal(3, raw.FilterMassPrecision);

            // GetRunHeader returns a disposable copy of the whole record, including the fields
            // that the getters do not surface.
            using (RUNHEADERINFO rh = raw.GetRunHeader())
            {
                Assert.Equal(5, rh.Revision);
                Assert.Equal(11, rh.DataSetID);
                Assert.Equal(40, rh.NumStatusLog);
                Assert.Equal(2, rh.NumErrorLog);
                Assert.Equal(123456.5, rh.MaxIntegIntensity);
                Assert.Equal(98765, rh.MaxIntensity);
                Assert.Equal(15, rh.VialNumber);
                Assert.Equal(new[] { '\x01', '\0', '\x02', '\0', '\0', '\0', '\0', '\x03' }, rh.Flags);
                Assert.Equal("Orbit 1", rh.InstDesc);
                Assert.Equal("2026-03-01", rh.AcqDate);
                Assert.Equal("A. Analyst", rh.Operator);
                Assert.Equal("second comment", rh.Comment2);
                Assert.Equal("mg", rh.SampleAmountUnits);
                Assert.Equal("tune.dat", rh.TuneDataFile);
                Assert.Equal("", rh.StatusLogFile);
                Assert.Equal(1, rh.NumTuneData);
                Assert.Equal(2, rh.ToleranceUnit);
                Assert.Equal(1024L, rh.SpectPos);
                Assert.Equal(64L, rh.Offset);
                Assert.Equal(2048L, rh.Extra2Pos);
                Assert.Equal(6, rh.Extra2Count);
                Assert.Equal(XcaliburDetectorType.XmsDevice, rh.EnumVirtualDeviceType);
                Assert.Equal(0, rh.VirtualDeviceIndex);

                // Text written into the copy reads back as written (UTF-16 in the record).
                rh.Operator = "B. Analyst";
                Assert.Equal("B. Analyst", rh.Operator);
            }
            // The edit went only into the disposed copy, so a fresh copy still holds the operator
            // read from the file.
            Assert.Equal("A. Analyst", raw.GetRunHeader().Operator);

            // Switching to the UV device makes GetRunHeader return that device's record, with its
            // own detector type and last spectrum.
            Assert.True(raw.SelectInstrument(InstrumentType.UV, 1));
            using (RUNHEADERINFO rh = raw.GetRunHeader())
            {
                Assert.Equal(XcaliburDetectorType.XuvDevice, rh.EnumVirtualDeviceType);
                Assert.Equal(600, rh.LastSpectrum);
            }
        }
    }

    // Each text field holds its count of characters less the terminator; a longer text is an error,
    // is not copied in part, and leaves the neighbouring fields as they were.
    [Fact]
    public void RunHeaderTextFieldsTakeTheirLongestTextAndRefuseOneMore()
    {
        // These are the 22 text properties, read and written through reflection so that one loop
        // can cover them all.
        string[] names = { "AcqFile", "InstDesc", "AcqDate", "Operator", "Comment1", "Comment2", "SampleVolUnits",
            "SampleAmountUnits", "InjAmountUnits", "ScanEventsFile", "TuneDataFile", "DataPktFile", "SpectrumFile",
            "StatusLogFile", "ErrorLogFile", "InstIDFile", "InstScanEventsFile", "TrailerScanEventsFile",
            "TrailerHeaderFile", "TrailerExtraFile", "StatusLogHeaderFile", "TuneDataHeaderFile" };
        // This holds the longest text each property accepts, matched by position: AcqFile takes 33
        // characters and refuses 34, the three unit fields take 3, and every file-name field takes
        // 259.
        int[] longest = { 33, 9, 19, 39, 39, 63, 3, 3, 3, 259, 259, 259, 259, 259, 259, 259, 259, 259, 259, 259, 259, 259 };
        using (RUNHEADERINFO rh = new RUNHEADERINFO())
        {
            PropertyInfo[] fields = Array.ConvertAll(names, n => typeof(RUNHEADERINFO).GetProperty(n));
            for (int i = 0; i < fields.Length; i++)
            {
                // Every field is reset to x before each round, so a change in any field other than
                // the one under test would show up as a value that is no longer x.
                foreach (PropertyInfo field in fields)
                {
                    field.SetValue(rh, "x");
                }
                string text = new string('a', longest[i]);
                fields[i].SetValue(rh, text);
                Assert.Equal(text, fields[i].GetValue(rh));
                // PropertyInfo.SetValue wraps an exception thrown by the setter in
                // TargetInvocationException, so the setter's own ArgumentException is checked as
                // the inner exception.
                Exception error = Assert.Throws<TargetInvocationException>(() => fields[i].SetValue(rh, text + "b"));
                Assert.IsType<ArgumentException>(error.InnerException);
                // After a refused text the field reads empty, neither the old x nor a cut-off
                // prefix of the new text.
                Assert.Equal("", fields[i].GetValue(rh));
                for (int j = 0; j < fields.Length; j++)
                {
                    Assert.Equal(j == i ? "" : "x", fields[j].GetValue(rh));
                }
            }
            // A numeric field read after all the overlong writes is still zero.
            Assert.Equal(0, rh.NumTrailerScanEvents);
        }
    }

    [Fact]
    public void RunHeaderWithNoDeviceSelectedAndInvertedRanges()
    {
        using (RawFile raw = new RawFile(TestFiles.Data("raw", "pda.raw")))
        {
            // With no selection FirstSpectrum reads -1, and GetRunHeader gives a record of type
            // XNoDevice whose LastSpectrum is 0.
            Assert.Equal(-1, raw.FirstSpectrum);
            using (RUNHEADERINFO rh = raw.GetRunHeader())
            {
                Assert.Equal(XcaliburDetectorType.XNoDevice, rh.EnumVirtualDeviceType);
                Assert.Equal(0, rh.LastSpectrum);
            }
            // The selected PDA device reports FirstSpectrum -1 with a SpectraCount of 0 and
            // StartTime 0, while HighMass still carries a value from its header.
            Assert.True(raw.SelectInstrument(InstrumentType.PDA, 1));
            Assert.Equal(-1, raw.FirstSpectrum);
            Assert.Equal(0, raw.SpectraCount);
            Assert.Equal(0.0, raw.StartTime);
            Assert.Equal(800.0, raw.HighMass);
        }
    }

    // Job 5: file info and sample information.
    [Fact]
    public void FileInfoUserLabelsSampleAndAutosampler()
    {
        // Declared outside the using block so that it can still be read after the file is
        // disposed.
        RawFileInfo info;
        using (RawFile raw = new RawFile(TestFiles.Data("raw", "sample.raw")))
        {
            info = raw.RawFileInfoObject();
            // User labels are indexed from 0; pda.raw below shows that an unset label reads as an
            // empty string.
            Assert.Equal("Study", raw.GetUserLabel(0));
            Assert.Equal("Phone", raw.GetUserLabel(4));

            // SeqRow returns the sample row, and its indexer reads a column by number.
            SequenceRow row = raw.SeqRow;
            Assert.Equal(SampleType.SampleQC, row.SampleType);
            Assert.Equal(7, row.RowNumber);
            Assert.Equal(12.5, row.InjVol);
            Assert.Equal(2.0, row.DilFactor);
            Assert.Equal("Serum QC low", row.SampleName);
            Assert.Equal("B:3", row.Position);
            Assert.Equal("second injection", row.Comment);
            Assert.Equal("u5", row[5]);

            // This reads the autosampler position and tray layout; pda.raw below reports 0 vials
            // per tray.
            AutoSampler a = raw.AutoSamplerInfo;
            Assert.Equal(2, a.TrayIndex);
            Assert.Equal(15, a.VialIndex);
            Assert.Equal(96, a.VialsPerTray);
            Assert.Equal(8, a.VialsPerTrayY);
            Assert.Equal(1, a.TrayShape);
            Assert.Equal("Front tray", a.TrayName);
        }
        // The file info is a copy of its own: it outlives the file.
        using (info)
        {
            Assert.Equal(3, info.NumberOfVirtualControllers);
            // The file info counts by detector type, so the two MS devices and the one UV device
            // appear as EMS 2 and EUV 1, out of 3 controllers in all.
            Assert.Equal(2, info.NumberOfVirtualControllersOfType(XcaliburDetectorType.EMS));
            Assert.Equal(1, info.NumberOfVirtualControllersOfType(XcaliburDetectorType.EUV));
            Assert.True(info.HasExpMethod);
            Assert.False(info.InAcquisition);
            Assert.Equal(4096L, info.MSDataOffset);
        }
        using (RawFile pda = new RawFile(TestFiles.Data("raw", "pda.raw")))
        {
            Assert.Equal("", pda.GetUserLabel(0));
            Assert.Equal("Blank", pda.SeqRow.SampleName);
            Assert.Equal(0, pda.AutoSamplerInfo.VialsPerTray);
        }
    }

    [Fact]
    public void SampleEditsStayOutOfReadOnlyFiles()
    {
        // Opened through the path constructor: UpdateSequenceRow returns false, and a new read of
        // SeqRow still shows the name stored in the file.
        using (RawFile raw = new RawFile(TestFiles.Data("raw", "sample.raw")))
        {
            // SeqRow hands out a row that can be edited on its own, which is why the name is read
            // again after the refused update.
            SequenceRow row = raw.SeqRow;
            row.SampleName = "changed";
            Assert.False(raw.UpdateSequenceRow(row));
            Assert.Equal("Serum QC low", raw.SeqRow.SampleName);
        }
        using (RawFile raw = new RawFile())
        {
            // Opening with ReadWrite lets UpdateSequenceRow and SetUserLabel take effect, as the
            // reads that follow show.
            Assert.True(raw.Open(TestFiles.Data("raw", "sample.raw"), OpenFlag.ReadWrite));
            SequenceRow row = raw.SeqRow;
            row.SampleName = "changed";
            Assert.True(raw.UpdateSequenceRow(row));
            Assert.Equal("changed", raw.SeqRow.SampleName);
            raw.SetUserLabel(1, "Customer");
            Assert.Equal("Customer", raw.GetUserLabel(1));
        }
    }

    // Rules: a second Dispose frees nothing more. A record freed twice would be handed out twice,
    // so the two records made after it would share their memory.
    [Fact]
    public void ASecondDisposeFreesNothingMore()
    {
        // The helper runs once per record type, each time with a setter and getter on one field
        // that it can compare.
        TwoMadeAfterDisposingTwiceAreApart(() => new RUNHEADERINFO(), r => r.VialNumber = 5, r => r.VialNumber);
        TwoMadeAfterDisposingTwiceAreApart(() => new RawFileInfo(), i => i.MSDataOffset = 5L, i => i.MSDataOffset);
        TwoMadeAfterDisposingTwiceAreApart(() => new VIRTUALCONTROLLERINFO(), c => c.Offset = 5L, c => c.Offset);
        TwoMadeAfterDisposingTwiceAreApart(() => new SubtractionSettings(), s => s.Range1StartTime = 5.0, s => s.Range1StartTime);
    }

    /// <summary>
    /// make builds a record, set writes a value into it and get reads the same field back; the
    /// record type must be disposable.
    /// </summary>
    private static void TwoMadeAfterDisposingTwiceAreApart<T, V>(Func<T> make, Action<T> set, Func<T, V> get) where T : IDisposable
    {
        // One record is disposed twice before the pair is made.
        T disposed = make();
        disposed.Dispose();
        disposed.Dispose();
        using (T first = make())
        using (T second = make())
        {
            // The value of second is taken before first is written; if the two shared memory,
            // setting 5 on first would change what second reads, and the last check would fail.
            V before = get(second);
            set(first);
            Assert.Equal(before, get(second));
        }
    }
}
