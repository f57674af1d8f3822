using System;
using System.IO;
using ThermoFisher.Foundation.IO;
using Xunit;

/// <summary>
/// The test data files (tests/data/folder/name) and the raw files opened from them.
/// </summary>
internal static class TestFiles
{
    internal static string Data(string folder, string name)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", folder, name);
    }

    /// <summary>
    /// The raw data file with its first device of the type selected.
    /// </summary>
    internal static RawFile Open(string folder, string name, InstrumentType type)
    {
        RawFile raw = new RawFile(Data(folder, name));
        Assert.True(raw.SelectInstrument(type, 1));
        return raw;
    }
}

/// <summary>
/// A temporary folder for each test, deleted after it.
/// </summary>
public abstract class TempFolderTests : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "tests_" + Guid.NewGuid().ToString("N"));

    protected TempFolderTests()
    {
        Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }
}
