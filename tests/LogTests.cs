/*
 * Reads a mass-spec raw file's status log, scan trailer extras, tune blocks and instrument
 * methods, and checks what comes back for lookups that hit, miss or fall outside the data. Each
 * test opens its file inside a using block, reads from it, and lets disposal close it. Lookups
 * outside the data return null, or an empty array for a range that starts past the end. Reads are
 * never expected to throw. The header tests recompute the packed record layout from field types,
 * and the method tests copy methods into a new file created under the base class's temporary
 * folder.
 */
using System;
using System.IO;
using ThermoFisher.Foundation.IO;
using Xunit;

public class LogTests : TempFolderTests
{
    /// <summary>
    /// Opens a named file from the "logs" test data as a mass-spec device; callers own the returned
    /// object and must dispose it.
    /// </summary>
    private static RawFile OpenMS(string name)
    {
        return TestFiles.Open("logs", name, InstrumentType.MassSpec);
    }

    // Job 1: the status log, read by time and by log index.
    [Fact]
    public void StatusLogIsReadByTimeAndByIndex()
    {
        using (RawFile raw = OpenMS("logs.raw"))
        {
            // The status log holds four records; the property and the method must agree.
            Assert.Equal(4, raw.StatusLogEntriesCount);
            Assert.Equal(4, raw.GetStatusLogCount());

            // The records sit at times 0.25, 0.75, 1.25 and 1.75, so 0.8 resolves to the record at
            // 0.75.
            StatusLogData all = raw.GetStatusLogForRT(0.8);
            Assert.Equal(0.75, all.RT);
            Assert.Equal(new[] { "Source", "Vacuum (Torr):", "Temperature (C):", "Pump:", "Ready:", "State:" }, all.LabelsArray);
            // Values come back as display strings, one per label; the first field carries a label
            // but an empty value.
            Assert.Equal(new[] { "", "1.80e-05", "35.7", "On", "Yes", "Running" }, all.ValuesArray);

            // Time 1.3 resolves to the record at 1.25, which is the same record that log index 2
            // returns further down.
            GenericDataItemCollection block = raw.GetStatusLogDataBlockForRT(1.3);
            Assert.Equal(6, block.Count);
            // The first field occupies no bytes in the packed record (see the header test), so its
            // slot in the typed block is null rather than an item.
            Assert.Null(block[0]);
            DoubleDataItem vacuum = Assert.IsType<DoubleDataItem>(block[1]);
            Assert.Equal(2.25e-5, vacuum.ItemValue);
            // A double with precision 2 in scientific notation prints as "2.25e-05", matching the
            // string form of the status log.
            Assert.Equal("2.25e-05", vacuum.ToString());
            Assert.Equal(36.0f, Assert.IsType<FloatDataItem>(block[2]).ItemValue);
            Assert.False(Assert.IsType<BooleanDataItem>(block[3]).ItemValue);
            Assert.Equal("Warmup", Assert.IsType<StringDataItem>(block[5]).ItemValue);

            // Passing a field index returns just that one label/value pair; field 5 is the last of
            // the six.
            StatusLogData state = raw.GetStatusLogForRT(0.8, 5, false);
            Assert.Equal("State:", state.LabelsArray[0]);
            Assert.Equal("Running", state.ValuesArray[0]);
            // With the last argument true, field 3 (a boolean) yields null while field 1 (a
            // double) yields its value.
            Assert.Null(raw.GetStatusLogForRT(0.8, 3, true));
            Assert.Equal("1.80e-05", raw.GetStatusLogForRT(0.8, 1, true).ValuesArray[0]);

            // Log index 2 is the third record (0, 1, 2), so its time is 1.25.
            StatusLogData byIndex = raw.GetStatusLogForLogIndex(2, 5, false);
            Assert.Equal("Warmup", byIndex.ValuesArray[0]);
            Assert.Equal(1.25, byIndex.RT);

            // Starting at record 1 with -1 as the end runs to the last record, reading field 2
            // from each: three records, at 0.75, 1.25 and 1.75.
            StatusLogData[] range = raw.GetStatusLogRangeForFieldIndex(1, -1, 2, true);
            Assert.Equal(new[] { "35.7", "36.0", "36.2" }, Array.ConvertAll(range, r => r.ValuesArray[0]));
            Assert.Equal(new[] { 0.75, 1.25, 1.75 }, Array.ConvertAll(range, r => r.RT));
            // a start past the last record gives an empty range
            Assert.Empty(raw.GetStatusLogRangeForFieldIndex(5, -1, 2, true));

            // Labels are fetched by time as well; 1.9 lies nearest 1.75.
            StatusLogLabels labels = raw.GetStatusLogLabelsForRT(1.9);
            Assert.Equal(1.75, labels.RT);
            Assert.Equal("Pump:", labels.LabelsArray[3]);
        }
    }

    /// <summary>
    /// Worked cases: 0.5 lies 0.25 from both 0.25 and 0.75 and takes the earlier one. 0.51 is
    /// closer to 0.75. 0.0 and 2.0 lie 0.25 outside the first and last records and still resolve to
    /// them.
    /// </summary>
    [Theory]
    [InlineData(0.0, 0.25)]
    [InlineData(0.5, 0.25)]
    [InlineData(0.51, 0.75)]
    [InlineData(2.0, 1.75)]
    public void TheStatusRecordNearestTheTimeIsFoundTheEarlierOnATie(double rt, double found)
    {
        using (RawFile raw = OpenMS("logs.raw"))
        {
            Assert.Equal(found, raw.GetStatusLogForRT(rt).RT);
            // The single-field overload must pick the same record as the whole-record overload.
            Assert.Equal(found, raw.GetStatusLogForRT(rt, 5, false).RT);
        }
    }

    [Fact]
    public void StatusLogRequestsOutsideTheLogGiveNull()
    {
        using (RawFile raw = OpenMS("logs.raw"))
        {
            // Log index 4 equals the record count and -1 is negative, so both fall outside indexes
            // 0 to 3.
            Assert.Null(raw.GetStatusLogForLogIndex(4, 1, false));
            Assert.Null(raw.GetStatusLogForLogIndex(-1, 1, false));
            // Field index 6 equals the field count, so the valid indexes are 0 to 5.
            Assert.Null(raw.GetStatusLogForLogIndex(0, 6, false));
            // An end index of 4, one past the last record, makes the whole request null rather
            // than a shortened array.
            Assert.Null(raw.GetStatusLogRangeForFieldIndex(2, 4, 1, false));
            // Unlike 2.0 in the nearest-time theory, 2.5 (0.75 past the last record) gives null.
            Assert.Null(raw.GetStatusLogForRT(2.5));
        }
        // This file has no status records, so every status, trailer and tune lookup on it returns
        // null.
        using (RawFile raw = OpenMS("nomethod.raw"))
        {
            Assert.Equal(0, raw.GetStatusLogCount());
            Assert.Null(raw.GetStatusLogForRT(0.5));
            Assert.Null(raw.GetStatusLogDataBlockForRT(0.5));
            Assert.Null(raw.GetTrailerExtraDataBlockForScanNumber(1));
            Assert.Null(raw.GetTuneDataBlock(0));
        }
    }

    // Job 2: trailer extra values of a scan.
    [Fact]
    public void TrailerExtraIsReadPerScan()
    {
        using (RawFile raw = OpenMS("logs.raw"))
        {
            // The trailer has one entry per scan, three here; scan numbers start at 1.
            Assert.Equal(3, raw.TrailerExtraCount);
            GenericDataItemCollection scan1 = raw.GetTrailerExtraDataBlockForScanNumber(1);
            // Each trailer field maps to its own typed item class, so this scan tests one field of
            // each type in turn.
            Assert.Equal(10, scan1.Count);
            Assert.Equal("Charge State:", scan1.LabelsArray[0]);
            Assert.Equal((short)1, Assert.IsType<ShortDataItem>(scan1[0]).ItemValue);
            Assert.Equal((ushort)3, Assert.IsType<UShortDataItem>(scan1[1]).ItemValue);
            Assert.Equal(-2, Assert.IsType<IntDataItem>(scan1[2]).ItemValue);
            // 4000000000 is larger than int.MaxValue, so it only fits because the field is
            // unsigned.
            Assert.Equal(4000000000u, Assert.IsType<UIntDataItem>(scan1[3]).ItemValue);
            // Char items expose their value as a one-character string, whereas the by-label lookup
            // below returns a boxed char.
            Assert.Equal("+", Assert.IsType<CharDataItem>(scan1[4]).ItemValue);
            Assert.Equal("P", Assert.IsType<CharDataItem>(scan1[5]).ItemValue);
            Assert.True(Assert.IsType<BooleanDataItem>(scan1[6]).ItemValue);
            Assert.Equal(GenericDataTypes.TRUEFALSE, scan1[6].DataType);
            // Floating items print with their own precision: two decimals here and four on the
            // next line.
            Assert.Equal("12.50", scan1[7].ToString());
            Assert.Equal("445.1200", scan1[8].ToString());
            Assert.Equal("FTMS + p ESI", Assert.IsType<StringDataItem>(scan1[9]).ItemValue);

            // The label matches without its trailing colon; the value is returned boxed as the
            // field's own type, here a short.
            Assert.Equal((short)-3, raw.GetTrailerExtraValueForScanNumber(3, "Charge State"));
            // 65535 is the largest value the unsigned short field can hold.
            Assert.Equal((ushort)65535, raw.GetTrailerExtraValueForScanNumber(3, "Micro Scan Count:"));
            Assert.Equal('C', raw.GetTrailerExtraValueForScanNumber(3, "Mode:"));
            Assert.Equal(false, raw.GetTrailerExtraValueForScanNumber(3, "Lock:"));
            Assert.Equal("ms2 524.26", raw.GetTrailerExtraValueForScanNumber(2, "Filter:"));
            Assert.Equal(524.2648, raw.GetTrailerExtraValueForScanNumber(2, "Monoisotopic M/Z:"));
        }
    }

    [Fact]
    public void ALabelThatIsNotThereOrAScanOutsideTheRunGivesNull()
    {
        using (RawFile raw = OpenMS("logs.raw"))
        {
            // A leading fragment of a label ("Charge") or an empty label does not match.
            Assert.Null(raw.GetTrailerExtraValueForScanNumber(1, "Charge"));
            Assert.Null(raw.GetTrailerExtraValueForScanNumber(1, ""));
            // Scan 4 is past the three trailer entries, and scan 0 is below the first.
            Assert.Null(raw.GetTrailerExtraValueForScanNumber(4, "Charge State:"));
            Assert.Null(raw.GetTrailerExtraDataBlockForScanNumber(0));
            Assert.Null(raw.GetTuneDataValue(0, "Spray"));
        }
    }

    // Job 3: tune data blocks.
    [Fact]
    public void TuneDataIsReadPerBlock()
    {
        using (RawFile raw = OpenMS("logs.raw"))
        {
            // Only one tune block exists, at index 0, so index 1 returns null for both the block
            // and the value.
            Assert.Equal(1, raw.TuneDataCount);
            GenericDataItemCollection tune = raw.GetTuneDataBlock(0);
            Assert.Equal(new[] { "Spray Voltage (kV):", "Capillary Temp (C):", "Sheath Gas:", "Tune File:" }, tune.LabelsArray);
            Assert.Equal("3.50", tune[0].ToString());
            Assert.Equal("275.0", tune[1].ToString());
            // Tune values come back boxed as well; "Tune File" finds its value even though the
            // stored label ends in a colon.
            Assert.Equal(40, raw.GetTuneDataValue(0, "Sheath Gas:"));
            Assert.Equal("pos.tune", raw.GetTuneDataValue(0, "Tune File"));
            Assert.Null(raw.GetTuneDataBlock(1));
            Assert.Null(raw.GetTuneDataValue(1, "Sheath Gas:"));
        }
    }

    // Job 4: generic headers, items and typed items.
    [Fact]
    public void HeadersDescribeThePackedRecord()
    {
        using (RawFile raw = OpenMS("logs.raw"))
        using (GenericDataHeader status = raw.GetVirtualDataObject().StatusLogHeader())
        {
            // The six status fields pack as 0 + 8 (double) + 4 (float) + 2 (fields 3 and 4
            // together) = 14 bytes before the last field. The total of 22 leaves 8 bytes for the
            // last field.
            Assert.Equal(6, status.Fields);
            GenericDataItem vacuum = status[1];
            Assert.Equal("Vacuum (Torr):", vacuum.Label);
            Assert.Equal(GenericDataTypes.DOUBLE, vacuum.DataType);
            Assert.True(vacuum.IsDataType(GenericDataTypes.DOUBLE));
            // For floating types, StringLengthOrPrecision holds the number of printed decimals.
            Assert.Equal(2u, vacuum.StringLengthOrPrecision);
            Assert.True(vacuum.IsScientificNotation);
            Assert.Equal(8, vacuum.ItemSizeInBytes);
            Assert.Equal(0, status[0].ItemSizeInBytes);
            Assert.Equal(22, status.CalcBufferSize());
            Assert.Equal(14, status.ItemBufferOffset(5));
            // Asking for the offset of index 6, one past the last field, gives -1.
            Assert.Equal(-1, status.ItemBufferOffset(6));
        }
        using (GenericDataHeader header = new GenericDataHeader())
        {
            // Fields must be set before ItemData fills each slot by index.
            header.Fields = 3;
            header.ItemData(0, "Name", GenericDataTypes.STRING, 10);
            header.ItemData(1, "Wide", GenericDataTypes.WSTRING, 10);
            header.ItemData(2, "Mass", GenericDataTypes.DOUBLE, 3, true);
            // A STRING of length 10 takes 10 bytes and a WSTRING of length 10 takes 20 (two per
            // character), so the double starts at offset 30 and the total is 38.
            Assert.Equal(10 + 20 + 8, header.CalcBufferSize());
            Assert.Equal(30, header.ItemBufferOffset(2));
            // Shrinking Fields to 2 keeps the first two items and drops the double, so the size
            // falls back to 30.
            header.Fields = 2;
            Assert.Equal("Wide", header[1].Label);
            Assert.Equal(30, header.CalcBufferSize());
            // Assigning one item to another slot carries over its data type.
            header[0] = header[1];
            Assert.Equal(GenericDataTypes.WSTRING, header[0].DataType);
        }
    }

    [Fact]
    public void FloatingItemsPrintWithTheirPrecisionFixedOrScientific()
    {
        DoubleDataItem mass = new DoubleDataItem();
        mass.ItemValue = 1234.5678;
        mass.StringLengthOrPrecision = 2;
        // Calling ToString through an object reference hits the override, so the formatting must
        // be virtual, not a hiding method.
        object asObject = mass;
        Assert.Equal("1234.57", asObject.ToString());
        mass.IsScientificNotation = true;
        // Scientific form keeps the same precision for the mantissa: 1234.5678 becomes 1.23 with
        // an exponent of +03.
        Assert.Equal("1.23e+03", mass.ToString());
        FloatDataItem small = new FloatDataItem();
        small.ItemValue = -0.0016f;
        small.StringLengthOrPrecision = 1;
        small.IsScientificNotation = true;
        // A negative value keeps its sign: -0.0016 with precision 1 prints as -1.6 with an
        // exponent of -03.
        Assert.Equal("-1.6e-03", small.ToString());
    }

    // Job 5: error log count and instrument methods.
    [Fact]
    public void ErrorLogAndInstrumentMethodsAreCountedAndCopied()
    {
        using (RawFile raw = OpenMS("logs.raw"))
        using (RawFile target = new RawFile())
        {
            Assert.Equal(2, raw.ErrorLogEntriesCount);
            Assert.True(raw.HasExperimentMethod);
            Assert.Equal(2, raw.InstMethodsCount);

            // The target is created empty in the base class's temporary folder, so it starts with
            // no methods.
            Assert.True(target.Open(Path.Combine(folder, "logs-copy.raw"), OpenFlag.Create));
            Assert.False(target.HasExperimentMethod);
            Assert.Equal(0, target.InstMethodsCount);
            // A successful copy moves both the experiment-method flag and the method count, two
            // methods here.
            Assert.True(target.CopyInstrumentMethod(raw));
            Assert.True(target.HasExperimentMethod);
            Assert.Equal(2, target.InstMethodsCount);
        }
    }

    [Fact]
    public void MethodsAreNotCopiedOntoAReadOnlyFileNorFromAFileWithoutThem()
    {
        using (RawFile source = OpenMS("logs.raw"))
        using (RawFile readOnly = OpenMS("nomethod.raw"))
        using (RawFile target = new RawFile())
        {
            Assert.True(readOnly.HasExperimentMethod);
            // This file reports an experiment method but a method count of -1.
            Assert.Equal(-1, readOnly.InstMethodsCount);
            // Copying onto this file fails and leaves its count at -1.
            Assert.False(readOnly.CopyInstrumentMethod(source));
            Assert.Equal(-1, readOnly.InstMethodsCount);

            Assert.True(target.Open(Path.Combine(folder, "logs-copy.raw"), OpenFlag.Create));
            // Copying from the file whose count is -1 fails and leaves the new target without a
            // method.
            Assert.False(target.CopyInstrumentMethod(readOnly));
            Assert.False(target.HasExperimentMethod);
        }
    }

    [Fact]
    public void AValueThatDoesNotFitItsFieldMakesTheFileInvalid()
    {
        using (RawFile raw = new RawFile())
        {
            // Open reports failure by its return value, and ErrorCode must then hold exactly this
            // code.
            Assert.False(raw.Open(TestFiles.Data("logs", "badvalue.raw")));
            Assert.Equal(0x8007000Bu, raw.ErrorCode);
        }
    }
}
