using System;
using System.IO;
using ThermoFisher.Foundation.IO;

/// <summary>
/// Opens a raw file (the first argument, or example.raw next to the program), lists its devices and
/// prints the first MS device's run header and the sample name.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        string path = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.raw");
        using (RawFile raw = new RawFile())
        {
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
            if (raw.SelectInstrument(InstrumentType.MassSpec, 1))
            {
                Console.WriteLine("MS device 1: scans {0} to {1}, time {2} to {3} min, mass {4} to {5}",
                    raw.FirstSpectrum, raw.LastSpectrum, raw.StartTime, raw.EndTime, raw.LowMass, raw.HighMass);
            }
            else
            {
                Console.WriteLine("no MS device");
            }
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
        return 0;
    }
}
