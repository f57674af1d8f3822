/*
 * Per-peak flags in a short; each member is one bit, combined with OR.
 */
using System;

namespace ThermoFisher.Foundation.IO
{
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
}
