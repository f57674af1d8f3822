/*
 * Runs each reader of the library in turn and prints what it finds to the console. A raw file that
 * fails to open ends the run with exit code 1. Otherwise the scan, chromatogram, log and export
 * steps all sit inside the branch for a selectable MS device, and the sample name is printed
 * either way. The export writes two scans into a new file in the temp folder and saves it. It then
 * opens that file as a separate object to print what was stored. The three XML files are read
 * after the raw file is disposed and do not use it; reaching the end returns 0.
 */
using System;
using System.IO;
using ThermoFisher.Foundation.IO;

/// <summary>
/// Opens a raw file (the first argument, or example.raw next to the program) and prints its devices,
/// run header, scans, filtered scans, an average, the TIC, logs and sample name; then reads the example
/// results, XQN and calibration files, and exports two scans into a new raw file.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        // With no argument the file is looked up in the program's base directory, not in the
        // current working directory.
        string path = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.raw");
        using (RawFile raw = new RawFile())
        {
            // On failure ErrorCode is printed as eight hex digits, so a code of 5 shows as
            // 0x00000005, and the using block still disposes the raw object as the method returns
            // 1.
            if (!raw.Open(path))
            {
                Console.Error.WriteLine("cannot open {0}: error 0x{1:X8}", path, raw.ErrorCode);
                return 1;
            }
            Console.WriteLine("{0}: version {1}, {2} device(s)", path, raw.Version, raw.InstrumentCount);
            for (int i = 0; i < raw.InstrumentCount; i++)
            {
                Console.WriteLine("  device {0}: {1}", i, raw.GetInstrumentType(i));
            }
            // The scan, chromatogram and log calls below act on the device selected here; if
            // selection fails, only the else message and the sample name are printed.
            if (raw.SelectInstrument(InstrumentType.MassSpec, 1))
            {
                Console.WriteLine("MS device 1: scans {0} to {1}, time {2} to {3} min, mass {4} to {5}",
                    raw.FirstSpectrum, raw.LastSpectrum, raw.StartTime, raw.EndTime, raw.LowMass, raw.HighMass);
                ScanStats stats = new ScanStats();
                // shown is counted for each scan visited, not each scan printed, so at most three
                // scans are tried and a scan whose lookup returns null uses up one of the three
                // without a line; the loop also stops when GetNextScanIndex returns -1.
                for (int scan = raw.FirstSpectrum, shown = 0; scan != -1 && shown < 3; scan = raw.GetNextScanIndex(scan), shown++)
                {
                    // The same stats object is refilled by each call, so its fields are read only
                    // after a non-null result.
                    if (raw.GetScanFromScanNumber(scan, stats) != null)
                    {
                        // Invariant culture keeps a dot as the decimal separator whatever the
                        // machine's locale; the other formatted lines below use it for the same
                        // reason.
                        Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  scan {0}: {1:F3} min, TIC {2}, base peak {3} at m/z {4}",
                            stats.ScanNumber, stats.StartTime, stats.TIC, stats.BasePeakIntensity, stats.BasePeakMass));
                    }
                }
                string filterText = "ITMS + c ESI Full ms [100.00-1200.00]";
                // The filter text is parsed into a ScanFilter; NextSpectrum yields each matching
                // scan number in turn and -1 when none is left, which ends the loop.
                using (FilteredScanIterator scans = new FilteredScanIterator(raw, ScanFilter.FromString(filterText)))
                {
                    Console.Write("scans passing \"{0}\":", filterText);
                    for (int scan = scans.NextSpectrum(); scan != -1; scan = scans.NextSpectrum())
                    {
                        Console.Write(" {0}", scan);
                    }
                    Console.WriteLine();
                }
                // The end scan is FirstSpectrum + 2; ScansRead tells how many scans the list
                // actually holds, and that is the number the message prints.
                using (SpecList first3 = SpecList.FromSpecList(raw, raw.FirstSpectrum, raw.FirstSpectrum + 2, new ScanFilter(), true, false, false, false))
                using (SpecListAverager average = new SpecListAverager(first3))
                {
                    // The loop indexes Item2 by the length of Item1, reading both arrays at the
                    // same position; Item1 values print with four decimals and Item2 values with
                    // one.
                    Tuple<double[], double[]> points = average.GetAverageRawScan().GetSimpleScanData();
                    Console.Write("average of the first {0} scans:", first3.ScansRead);
                    for (int i = 0; i < points.Item1.Length; i++)
                    {
                        Console.Write(string.Format(System.Globalization.CultureInfo.InvariantCulture, " {0:F4} {1:F1};", points.Item1[i], points.Item2[i]));
                    }
                    Console.WriteLine();
                }
                // One setting gives one trace, which is why index 0 is used for the reading count
                // and for both arrays below.
                ChromatogramData tic = raw.GetChromatogramData(new[] { new ChromatogramSettings(ChromatogramSettings.TraceType.TIC) });
                Console.Write("TIC:");
                for (int i = 0; i < tic.GetReadingCount(0); i++)
                {
                    Console.Write(string.Format(System.Globalization.CultureInfo.InvariantCulture, " {0:F3} min {1}", tic.PositionsArray[0][i], tic.IntensitiesArray[0][i]));
                }
                Console.WriteLine();
                // Fetches the status record for the run's start time; a null result skips the
                // whole section.
                StatusLogData status = raw.GetStatusLogForRT(raw.StartTime);
                if (status != null)
                {
                    Console.WriteLine("status log ({0} records), first at {1} min:", raw.StatusLogEntriesCount, status.RT);
                    for (int i = 0; i < status.LabelsArray.Length; i++)
                    {
                        Console.WriteLine("  {0} {1}", status.LabelsArray[i], status.ValuesArray[i]);
                    }
                }
                // The block supplies the labels of the first scan's trailer; each label is passed
                // back to fetch its value, and Convert.ToString with invariant culture prints
                // numbers with a dot and a null value as empty text.
                GenericDataItemCollection trailer = raw.GetTrailerExtraDataBlockForScanNumber(raw.FirstSpectrum);
                if (trailer != null)
                {
                    Console.WriteLine("trailer extra of scan {0}:", raw.FirstSpectrum);
                    for (int i = 0; i < trailer.Count; i++)
                    {
                        object value = raw.GetTrailerExtraValueForScanNumber(raw.FirstSpectrum, trailer.LabelsArray[i]);
                        Console.WriteLine("  {0} {1}", trailer.LabelsArray[i], Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
                string copyPath = Path.Combine(Path.GetTempPath(), "example-export.raw");
                // The export copies exactly these two scans: the first scan and the one
                // GetNextScanIndex gives after it.
                int[] chosen = { raw.FirstSpectrum, raw.GetNextScanIndex(raw.FirstSpectrum) };
                using (RawFile copy = new RawFile())
                {
                    copy.Open(copyPath, OpenFlag.Create);
                    using (ExportToRawFile export = new ExportToRawFile(copy))
                    {
                        // File-level data (instrument ID, scan events, tune data and the trailer
                        // header) is copied before the spectra and per-scan records of the chosen
                        // scans; the status log copy adds one extra label, passed with its value
                        // in two matching arrays.
                        export.CopyInstID(raw);
                        export.CopyScanEventData(raw);
                        export.CopyTuneData(raw);
                        export.CopyTrailerExtraHeader(raw);
                        export.WriteSpecDataFromPcSet(raw, chosen);
                        export.CopyTrailerExtra(raw, chosen);
                        export.CopyStatusLog(raw, chosen, new[] { "Exported by:" }, new[] { "example" });
                        export.CopyRawFileInfoFields(raw);
                        // Save runs while the exporter is still open, and the copy is closed when
                        // its using block ends, before it is opened again below.
                        copy.Save(false);
                    }
                }
                // A new object reads the saved file back, so what is printed is what was written
                // to disk.
                using (RawFile copy = new RawFile(copyPath))
                {
                    // Selection belongs to each object, so the reopened file needs its own MS
                    // device selected before its scans are read.
                    copy.SelectInstrument(InstrumentType.MassSpec, 1);
                    Console.WriteLine("scans {0} and {1} exported to {2}: scans {3} to {4}, {5} trailer record(s), {6} status record(s), user label 1 {7}",
                        chosen[0], chosen[1], copyPath, copy.FirstSpectrum, copy.LastSpectrum, copy.TrailerExtraCount, copy.StatusLogEntriesCount, copy.GetUserLabel(0));
                    for (int scan = copy.FirstSpectrum; scan != -1; scan = copy.GetNextScanIndex(scan))
                    {
                        // The scan index gives the start time, the TIC and the scan event number;
                        // that number is looked up in ScanEvents to print the MS order, and the
                        // trailer value labelled Scan Description: is printed last.
                        ScanIndex index = copy.GetScan(scan).GetScanIndex();
                        Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  scan {0}: {1:F3} min, {2} peak(s), TIC {3}, {4}, {5}",
                            scan, index.StartTime, copy.GetScan(scan).GetNumReadings(), index.TIC, copy.ScanEvents.Event(0, index.ScanEventNumber).MSOrder,
                            copy.GetTrailerExtraValueForScanNumber(scan, "Scan Description:")));
                    }
                    StatusLogData copied = copy.GetStatusLogForRT(copy.StartTime);
                    Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  status at {0} min: {1} {2}", copied.RT, copied.LabelsArray[4], copied.ValuesArray[4]));
                }
            }
            else
            {
                Console.WriteLine("no MS device");
            }
            // This line sits outside the MS branch, so it runs whether or not a device was
            // selected.
            Console.WriteLine("sample: {0}", raw.SeqRow.SampleName);
        }
        string resultsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.rst.xml");
        using (XcaliburResults results = XcaliburResults.FromFile(resultsPath))
        {
            Console.WriteLine("results: sample {0}, {1} quan peak(s)", results.Sample.SampleName, results.DetectedQuanPeaks.Count);
            foreach (XcaliburDetectedQuanPeak peak in results.DetectedQuanPeaks)
            {
                Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  {0}: {1:F2} min, area {2}", peak.ComponentName, peak.ApexRT, peak.Area));
            }
        }
        string xqnPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.xqn.xml");
        using (XcaliburXQN xqn = XcaliburXQN.FromFile(xqnPath, true))
        {
            Console.WriteLine("quan file: {0}, {1} bracket group(s)", xqn.BrackettingType, xqn.BracketGroups.Count);
            // The pre-increment in the message numbers the groups from 1.
            int groupNumber = 0;
            foreach (XcaliburBracketGroup group in xqn.BracketGroups)
            {
                Console.WriteLine("  bracket group {0}: {1} row(s)", ++groupNumber, group.QuanResults.Count);
                foreach (XcaliburQuanResult row in group.QuanResults)
                {
                    Console.WriteLine("    row {0} {1} ({2})", row.Sample.RowNumber, row.Sample.SampleName, row.Sample.SampleType);
                    foreach (XcaliburQuanComponent component in row.Selected)
                    {
                        // CalcAmount is read only when DoesDetectedQuanPeakExist is true;
                        // otherwise the text no peak is shown.
                        string amount = component.DoesDetectedQuanPeakExist
                            ? component.DetectedQuanPeak.CalcAmount.ToString(System.Globalization.CultureInfo.InvariantCulture) : "no peak";
                        Console.WriteLine("      {0}: amount {1}", component.Component.Name, amount);
                    }
                }
            }
        }
        string calibrationPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.cal.xml");
        using (XcaliburCalibrationCollection calibration = XcaliburCalibrationCollection.FromFile(calibrationPath))
        {
            // Each item is printed with its component name and its counts of replicates and target
            // ion ratio tables.
            foreach (XcaliburCalibrationData data in calibration)
            {
                Console.WriteLine("calibration of {0}: {1} replicate(s), {2} target ion ratio table(s)", data.ComponentName, data.Replicates.Count, data.TargetIonRatios.Count);
            }
        }
        return 0;
    }
}
