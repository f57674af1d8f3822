/*
 * Tests four things against one fixture file: reading its scan-event table, building a table in
 * memory, parsing filter text, and walking the scans that pass a filter. Open loads the fixture,
 * whose table has two segments of three events and one event, and whose scans run from 1 to 7.
 * Passing drains a FilteredScanIterator into the list of matching scan numbers, which most filter
 * checks compare against. Every expected scan list depends on the fixture: which event each scan
 * uses, its polarity, its precursor 445.1234 and its mass range.
 */
using System.Collections.Generic;
using ThermoFisher.Foundation.IO;
using Xunit;

public class FilterTests
{
    /// <summary>
    /// This is the code the badevent fixture reports; it is kept as a uint so it compares with the
    /// cast ErrorCode.
    /// </summary>
    private const uint BadFormat = 0x8007000Bu;

    private static RawFile Open()
    {
        return TestFiles.Open("filters", "events.raw", InstrumentType.MassSpec);
    }

    /// <summary>
    /// The numbers of the scans that pass the filter, first to last.
    /// </summary>
    private static List<int> Passing(RawFile raw, ScanFilter filter)
    {
        List<int> scans = new List<int>();
        using (FilteredScanIterator it = new FilteredScanIterator(raw, filter))
        {
            // NextSpectrum returns -1 once no later scan passes, which ends the loop; the iterator
            // starts before the first scan, so the first call yields the first match.
            for (int scan = it.NextSpectrum(); scan != -1; scan = it.NextSpectrum())
            {
                scans.Add(scan);
            }
        }
        return scans;
    }

    // Job 1: the scan-event table of a raw file.
    [Fact]
    public void ReadsTheScanEventTableOfAFile()
    {
        using (RawFile raw = Open())
        {
            MsScanEvents events = raw.ScanEvents;
            Assert.Equal(2, events.Segments);
            Assert.Equal(3, events.SegmentSize(0));
            Assert.Equal(1, events.SegmentSize(1));
            Assert.Equal(4, events.ScanEvents);
            // Event takes a segment and an index within that segment; (0, 1) is the dependent MS2
            // event with precursor 445.1234.
            ScanEvent e = events.Event(0, 1);
            Assert.True(e.IsValid);
            Assert.Equal(MassAnalyzerType.ITMS, e.MassAnalyzer);
            Assert.Equal(PolarityType.Positive, e.Polarity);
            Assert.Equal(ScanDataType.Centroid, e.ScanData);
            Assert.Equal(MSOrderType.Ms2, e.MSOrder);
            Assert.Equal(DependencyType.On, e.Dependent);
            Assert.Equal(ScanEvent.EventAccurateMass.Off, e.AccurateMass);
            Assert.Equal("MS2 of 445", e.Name);
            Assert.Equal(1, e.MassCount);
            Assert.Equal(445.1234, e.GetMass(0));
            Assert.Equal(ActivationType.CollisionInducedDissociation, e.GetActivation(0));
            Assert.Equal(35.0, e.GetEnergy(0));
            Assert.Equal(2.0, e.GetIsolationWidth(0));
            Assert.Equal(new Range(120, 900), e.GetMassRange(0));
            // the flat index runs over the segments in order
            ScanEvent last = events[3];
            // events[3] is the fourth event overall: segment 0 covers flat indexes 0 to 2, so 3 is
            // segment 1's only event.
            Assert.Equal(2, last.MassCount);
            Assert.True(last.GetIsMultipleActivation(1));
            Assert.Equal(ActivationType.HigherEnergyCollisionalDissociation, last.GetActivation(1));
            Assert.Equal(15.0, last.GetSourceFragmentationInfo(0));
        }
    }

    [Fact]
    public void EventsOutsideTheTableAreNullOrEmpty()
    {
        using (RawFile raw = Open())
        {
            MsScanEvents events = raw.ScanEvents;
            // Index 3 of segment 0 and any event of segment 2 lie past the table and give null,
            // while SegmentSize gives -1 for a missing segment.
            Assert.Null(events.Event(0, 3));
            Assert.Null(events.Event(2, 0));
            Assert.Equal(-1, events.SegmentSize(2));
            // a negative number passes the upper-bound checks: the native finds nothing
            Assert.False(events.Event(-1, -1).IsValid);
            // The flat index 4, one past the four events, yields an invalid event rather than
            // null, unlike Event.
            Assert.False(events[4].IsValid);
        }
        // The file still constructs when its event table is bad; the failure shows only in
        // ErrorCode, which is why the file is disposed by hand afterwards.
        RawFile bad = new RawFile(TestFiles.Data("filters", "badevent.raw"));
        Assert.Equal(BadFormat, (uint)bad.ErrorCode);
        bad.Dispose();
    }

    // Job 1: a table built in memory keeps copies of every event property.
    [Fact]
    public void BuildsAScanEventTableInMemory()
    {
        ScanEvent e = new ScanEvent();
        e.MassAnalyzer = MassAnalyzerType.FTMS;
        e.MSOrder = MSOrderType.Ms3;
        e.AccurateMass = ScanEvent.EventAccurateMass.External;
        e.IsCustom = true;
        e.Name = "custom";
        e.Detector = DetectorType.Valid;
        e.DetectorValue = 1500;
        e.HigherEnergyCiD = HigherEnergyCiDType.On;
        e.HigherEnergyCiDValue = 30;
        e.SfParam_R = SfParamType.Off;
        // MassCount is set before the per-mass setters write indexes 0 and 1.
        e.MassCount = 2;
        e.SetMass(0, 500.25);
        e.SetActivation(0, ActivationType.ElectronTransferDissociation);
        e.SetEnergyValid(0, EnergyType.Any);
        e.SetIsolationWidth(0, 1.5);
        e.SetPrecursorRangeValidity(0, true);
        e.SetFirstPrecursorMass(0, 499);
        e.SetLastPrecursorMass(0, 501);
        e.SetMass(1, 300.5);
        e.SetEnergy(1, 25);
        e.SetIsMultipleActivation(1, true);
        // Each list (source fragmentation infos, their mass ranges, mass calibrators) has its own
        // count, which is set before its setter is used.
        e.SourceFragmentationInfoCount = 2;
        e.SetSourceFragmentationInfo(1, 40);
        e.SourceFragmentationMassRangeCount = 1;
        e.SetSourceFragmentationMassRange(0, new Range(50, 60));
        e.MassCalibratorCount = 2;
        e.SetMassCalibrator(1, 1e-7);
        using (MsScanEvents events = new MsScanEvents())
        {
            // After these inserts segment 0 holds e and a blank event, and segment 1 holds e, so
            // flat index 0 and Event(1, 0) both read e.
            events.Segments = 1;
            events.Insert(e, 0, true);
            events.Insert(new ScanEvent(), 1, false);
            events.Segments = 2;
            // past the end: appended to the last segment
            events.Insert(e, 7, false);
            Assert.Equal(2, events.SegmentSize(0));
            Assert.Equal(1, events.SegmentSize(1));
            // the table keeps a copy
            e.SetMass(0, 1.0);
            // Both stored copies were taken at insert time, so the later change to e does not
            // reach them.
            Assert.Equal(500.25, events.Event(1, 0).GetMass(0));
            ScanEvent back = events[0];
            Assert.Equal(500.25, back.GetMass(0));
            Assert.Equal(MassAnalyzerType.FTMS, back.MassAnalyzer);
            Assert.Equal(MSOrderType.Ms3, back.MSOrder);
            Assert.Equal(ScanEvent.EventAccurateMass.External, back.AccurateMass);
            Assert.True(back.IsCustom);
            Assert.Equal("custom", back.Name);
            Assert.Equal(1500.0, back.DetectorValue);
            Assert.Equal(HigherEnergyCiDType.On, back.HigherEnergyCiD);
            Assert.Equal(30.0, back.HigherEnergyCiDValue);
            Assert.Equal(SfParamType.Off, back.SfParam_R);
            Assert.Equal(ActivationType.ElectronTransferDissociation, back.GetActivation(0));
            Assert.Equal(EnergyType.Any, back.GetEnergyValid(0));
            Assert.Equal(1.5, back.GetIsolationWidth(0));
            Assert.True(back.GetPrecursorRangeValidity(0));
            // Mass 1 never had its precursor range validity set, so it reads null rather than
            // false.
            Assert.Null(back.GetPrecursorRangeValidity(1));
            Assert.Equal(501.0, back.GetLastPrecursorMass(0));
            Assert.True(back.GetIsMultipleActivation(1));
            Assert.Equal(25.0, back.GetEnergy(1));
            Assert.Equal(40.0, back.GetSourceFragmentationInfo(1));
            Assert.Equal(new Range(50, 60), back.GetSourceFragmentationMassRange(0));
            Assert.Equal(1e-7, back.GetMassCalibrator(1));
            // the indexer replaces an event; fewer segments drop the events of the others
            events[1] = e;
            Assert.Equal(1.0, events.Event(0, 1).GetMass(0));
            // Cutting back to one segment drops segment 1's event, which leaves 2 of the 3 events.
            events.Segments = 1;
            Assert.Equal(2, events.ScanEvents);
            // Close runs before the using block disposes the table; after it the table reports -1
            // segments.
            events.Close();
            Assert.Equal(-1, events.Segments);
        }
    }

    // Job 2: filter text.
    [Fact]
    public void ParsesFilterText()
    {
        // Each token sets one field: analyzer, polarity, profile data, ionization, dependency,
        // scan mode and MS order, then mass@activation-energy and a bracketed range.
        ScanFilter f = ScanFilter.FromString("FTMS + p ESI d Full ms2 445.12@cid35.00 [100.00-1000.00]");
        Assert.Equal(MassAnalyzerType.FTMS, f.MassAnalyzer);
        Assert.Equal(PolarityType.Positive, f.Polarity);
        Assert.Equal(ScanDataType.Profile, f.ScanData);
        Assert.Equal(IonizationModeType.ElectroSpray, f.IonizationMode);
        Assert.Equal(DependencyType.On, f.Dependent);
        Assert.Equal(ScanModeType.Full, f.ScanMode);
        Assert.Equal(MSOrderType.Ms2, f.MSOrder);
        Assert.Equal(1, f.MassCount);
        Assert.Equal(445.12, f.GetMass(0));
        Assert.Equal(ActivationType.CollisionInducedDissociation, f.GetActivation(0));
        Assert.Equal(35.0, f.GetEnergy(0));
        Assert.Equal(EnergyType.Valid, f.GetEnergyValid(0));
        // MassPrecision follows the decimals written in the text: 2 here, 3 when 300.123 appears,
        // and -1 when no mass is written.
        Assert.Equal(2, f.MassPrecision);
        Assert.Equal(new Range(100, 1000), f.GetMassRange(0));
        // what the text does not say stays Any
        Assert.Equal(WidebandType.Any, f.Wideband);
        Assert.Equal(ScanFilter.FilterAccurateMass.Any, f.AccurateMass);
    }

    [Fact]
    public void ParsesEachOptionalPartOfFilterText()
    {
        // A leading ! turns an option off and a bare token turns it on; sid=10-20 gives two ramp
        // values, and 445.1@etd50@hcd gives that mass a second activation entry.
        ScanFilter f = ScanFilter.FromString("ITMS - c APCI !d w corona !t AMI det=1500 sid=10-20 !msx a cv=-40 cv=-20 SIM ms3 445.1@etd50@hcd 300.123 [100-200, 300-400, 500]");
        Assert.Equal(DependencyType.Off, f.Dependent);
        Assert.Equal(WidebandType.On, f.Wideband);
        Assert.Equal(CoronaType.On, f.Corona);
        Assert.Equal(TurboScanType.Off, f.TurboScan);
        Assert.Equal(ScanFilter.FilterAccurateMass.Internal, f.AccurateMass);
        Assert.Equal(DetectorType.Valid, f.Detector);
        Assert.Equal(1500.0, f.DetectorValue);
        Assert.Equal(SourceFragmentationOption.On, f.SourceFragmentation);
        Assert.Equal(SourceFragmentationValueType.Ramp, f.SourceFragmentationType);
        Assert.Equal(20.0, f.GetSourceFragmentationInfo(1));
        Assert.Equal(ScanFilter.SourceFragmentationInfoValidType.Energy, f.GetSourceFragmentationInfoValid(1));
        Assert.Equal(SfMultiplexType.Off, f.SfMultiplex);
        Assert.Equal(SfParamType.On, f.SfParam_A);
        Assert.Equal(2, f.CompensationVoltageValues);
        Assert.Equal(-20.0, f.GetCompensationVoltage(1));
        Assert.Equal(ScanModeType.SIM, f.ScanMode);
        Assert.Equal(MSOrderType.Ms3, f.MSOrder);
        // 445.1 twice (a second activation of the same mass), then 300.123 without activation
        Assert.Equal(3, f.MassCount);
        Assert.Equal(2, f.UniqueMassCount);
        Assert.Equal(2, f.IndexToMultipleActivationIndex(1));
        Assert.True(f.GetIsMultipleActivation(1));
        Assert.Equal(445.1, f.GetMass(1));
        // The hcd entry gives no energy, so its energy validity stays Any.
        Assert.Equal(EnergyType.Any, f.GetEnergyValid(1));
        Assert.Equal(ActivationType.Any, f.GetActivation(2));
        Assert.Equal(3, f.MassPrecision);
        Assert.Equal(3, f.MassRangeCount);
        // A lone 500 in the brackets becomes the zero-width range 500–500.
        Assert.Equal(new Range(500, 500), f.GetMassRange(2));
        Assert.Equal(MSOrderType.NeutralLoss, ScanFilter.FromString("cnl").MSOrder);
        Assert.Equal(MSOrderType.Ms, ScanFilter.FromString("Full ms").MSOrder);
        Assert.Equal(-1, ScanFilter.FromString("Full ms").MassPrecision);
    }

    /// <summary>
    /// Each row breaks the text in a different place: null or blank input, an unknown token, a
    /// rejected MS order, a non-numeric mass, an unknown activation, an unclosed bracket, text
    /// after the range, a value on a plain token, and a negated value token.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("   ")]
    [InlineData("FTMS + p XYZ Full ms")]
    [InlineData("Full ms11")]
    [InlineData("Full ms2 abc@cid35")]
    [InlineData("Full ms2 445.12@xyz35")]
    [InlineData("Full ms [100-200")]
    [InlineData("Full ms [100-200] d")]
    [InlineData("FTMS=1 Full ms")]
    [InlineData("!cv Full ms")]
    public void TextThatDoesNotParseGivesNull(string text)
    {
        Assert.Null(ScanFilter.FromString(text));
    }

    // Job 3: a filter made from an event passes that event's scans, and another MS order or
    // polarity does not.
    [Fact]
    public void FilterFromAnEventPassesThatEventsScans()
    {
        using (RawFile raw = Open())
        {
            ScanFilter f = new ScanFilter();
            // The filter copies event (0, 1), and scans 2 and 5 use that event.
            Assert.True(f.ScanEventToFilter(raw.ScanEvents.Event(0, 1)));
            Assert.Equal(new[] { 2, 5 }, Passing(raw, f));
            f.Polarity = PolarityType.Negative;
            // Only the polarity changed, and scan 3 passes in place of 2 and 5.
            Assert.Equal(new[] { 3 }, Passing(raw, f));
            f.Polarity = PolarityType.Positive;
            f.MSOrder = MSOrderType.Ms3;
            Assert.Empty(Passing(raw, f));
            // event (0,0) has accurate mass internal: the filter asks for it
            ScanFilter full = new ScanFilter();
            full.ScanEventToFilter(raw.ScanEvents.Event(0, 0));
            Assert.Equal(ScanFilter.FilterAccurateMass.Internal, full.AccurateMass);
            // Scans 1 and 4 use event (0, 0), and the copied Internal accurate mass keeps the
            // filter to them.
            Assert.Equal(new[] { 1, 4 }, Passing(raw, full));
            // source fragmentation values copied from an event are not compared
            ScanFilter sid = new ScanFilter();
            sid.ScanEventToFilter(raw.ScanEvents.Event(1, 0));
            Assert.Equal(ScanFilter.SourceFragmentationInfoValidType.Any, sid.GetSourceFragmentationInfoValid(0));
            sid.SetSourceFragmentationInfo(0, 99);
            // The copied validity is Any, so setting the value to 99 still passes scan 6; once the
            // validity is Energy, 99 is compared and nothing passes.
            Assert.Equal(new[] { 6 }, Passing(raw, sid));
            sid.SetSourceFragmentationInfoValid(0, ScanFilter.SourceFragmentationInfoValidType.Energy);
            Assert.Empty(Passing(raw, sid));
        }
    }

    [Fact]
    public void CloneIsIndependentOfTheOriginal()
    {
        ScanFilter f = ScanFilter.FromString("Full ms2 445.12@cid35 sid=20");
        Assert.Equal(0.0, f.GetCompensationVoltage(0));
        // The text has no compensation voltage, so reading index 0 gives 0 and setting it is
        // refused until the count is raised to 1.
        Assert.False(f.SetCompensationVoltage(0, 5));
        f.CompensationVoltageValues = 1;
        // The clone has its own lists, so changing its mass, validity and voltage leaves f at
        // 445.12, Energy and 0.
        ScanFilter copy = (ScanFilter)f.Clone();
        copy.SetMass(0, 1.0);
        copy.SetSourceFragmentationInfoValid(0, ScanFilter.SourceFragmentationInfoValidType.Any);
        copy.SetCompensationVoltage(0, -30);
        Assert.Equal(445.12, f.GetMass(0));
        Assert.Equal(ScanFilter.SourceFragmentationInfoValidType.Energy, f.GetSourceFragmentationInfoValid(0));
        Assert.Equal(0.0, f.GetCompensationVoltage(0));
        Assert.Equal(-30.0, copy.GetCompensationVoltage(0));
    }

    // Job 4: iterate the scans that pass a filter, both ways.
    [Fact]
    public void IteratesTheScansThatPassAFilter()
    {
        using (RawFile raw = Open())
        using (FilteredScanIterator it = new FilteredScanIterator(raw, ScanFilter.FromString("ITMS + c ESI d Full ms2 445.12@cid35.00")))
        {
            Assert.False(it.HasPreviousSpectrum);
            Assert.Equal(2, it.NextSpectrum());
            // at the first matching scan there is none before it
            Assert.Equal(-1, it.PreviousSpectrum());
            Assert.False(it.HasPreviousSpectrum);
            // The refused step back leaves the iterator where NextSpectrum yields scan 2 again.
            Assert.Equal(2, it.NextSpectrum());
            Assert.Equal(5, it.NextSpectrum());
            // at the last matching scan there is none after it; the position goes past the end
            Assert.True(it.HasNextSpectrum);
            Assert.Equal(-1, it.NextSpectrum());
            Assert.False(it.HasNextSpectrum);
            // From past the end, PreviousSpectrum steps back to the last match, 5, and then to 2.
            Assert.Equal(5, it.PreviousSpectrum());
            Assert.Equal(2, it.PreviousSpectrum());
            // Positioning at scan 4 makes scan 5 the next match.
            it.SpectrumPosition = 4;
            Assert.Equal(5, it.NextSpectrum());
            // out of range: ignored
            it.SpectrumPosition = 9;
            // The ignored position leaves the iterator at scan 5, so the previous match is 2.
            Assert.Equal(2, it.PreviousSpectrum());
            it.Release();
        }
    }

    [Fact]
    public void PrecursorMassesMatchWithinTheFilterPrecision()
    {
        using (RawFile raw = Open())
        {
            // the events' precursor is 445.1234: within 0.005 of 445.12, not of 445.13
            Assert.Equal(new[] { 2, 5, 6 }, Passing(raw, ScanFilter.FromString("+ ms2 445.12")));
            Assert.Empty(Passing(raw, ScanFilter.FromString("+ ms2 445.13")));
            // With one decimal the filter mass 445.1 still matches 445.1234, which is 0.0234 away.
            Assert.Equal(new[] { 2, 5, 6 }, Passing(raw, ScanFilter.FromString("+ ms2 445.1")));
            // without a precision of its own the filter takes the file's (2 places), not 0.5
            ScanFilter f = ScanFilter.FromString("+ ms2 445.12");
            // Precision -1 takes the file's two places: 445.2 is 0.0766 from 445.1234 and matches
            // nothing.
            f.MassPrecision = -1;
            f.SetMass(0, 445.2);
            Assert.Empty(Passing(raw, f));
            // At precision 0 the same 0.0766 gap is within tolerance, so scans 2, 5 and 6 pass
            // again.
            f.MassPrecision = 0;
            Assert.Equal(new[] { 2, 5, 6 }, Passing(raw, f));
            // the first entry is compared: activation, energy, then the multiple-activation entry
            Assert.Equal(new[] { 6 }, Passing(raw, ScanFilter.FromString("ms2 445.12@etd50.00")));
            Assert.Empty(Passing(raw, ScanFilter.FromString("ms2 445.12@etd40.00")));
            Assert.Equal(new[] { 6 }, Passing(raw, ScanFilter.FromString("ms2 445.12@etd@hcd20")));
            Assert.Empty(Passing(raw, ScanFilter.FromString("ms2 445.12@etd@cid20")));
            // mass ranges must be the event's; accurate mass on takes internal
            Assert.Equal(new[] { 1, 4 }, Passing(raw, ScanFilter.FromString("Full ms [100.00-1000.00]")));
            Assert.Empty(Passing(raw, ScanFilter.FromString("Full ms [100.00-1100.00]")));
            // AM alone selects the internal accurate-mass event used by scans 1 and 4.
            Assert.Equal(new[] { 1, 4 }, Passing(raw, ScanFilter.FromString("AM")));
            // scan 7 names an event the table does not have: it passes no filter
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Passing(raw, new ScanFilter()));
        }
    }
}
