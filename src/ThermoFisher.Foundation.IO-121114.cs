using System;

namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// Codes are explicit, 0..8.
	/// </summary>
	public enum AbsorbanceUnit
	{
		Unknown = 0,
		AU = 1,
		mAU = 2,
		uAU = 3,
		Other = 4,
		None = 5,
		mUnits = 6,
		uUnits = 7,
		Units = 8
	}

	/// <summary>
	/// Powers of two, so options combine with bitwise OR; the set fits in a short.
	/// </summary>
	[Flags]
	public enum PeakOptions : short
	{
		None = 0,
		Saturated = 1,
		Fragmented = 2,
		Merged = 4,
		Exception = 8,
		Reference = 16,
		Modified = 32,
		LockPeak = 64
	}

	public enum SampleType
	{
		SampleUnknown = 0,
		SampleBlank = 1,
		SampleQC = 2,
		SampleStdClear = 3,
		SampleStdUpdate = 4,
		SampleStdBracket = 5,
		SampleStdBracketStart = 6,
		SampleStdBracketEnd = 7,
		SampleProgram = 8
	}
}
