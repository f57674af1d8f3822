// Stand-in for the missing native engine: the run-header record of a device, laid out as in a
// 32-bit process (7576 bytes). RUNHEADERINFO and Module1 read it by offset; RawFile reads the
// named fields below.
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 7576)]
public struct runheader
{
    [FieldOffset(8)]
    public int FirstSpectrum;

    [FieldOffset(12)]
    public int LastSpectrum;

    [FieldOffset(56)]
    public double MassRangeMin;

    [FieldOffset(64)]
    public double MassRangeMax;

    [FieldOffset(72)]
    public double TimeRangeMin;

    [FieldOffset(80)]
    public double TimeRangeMax;

    [FieldOffset(7384)]
    public int NumberOfTuneData;
}
