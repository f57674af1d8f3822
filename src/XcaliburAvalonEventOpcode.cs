/*
 * Event codes 0 to 20: timed settings and toggles at 0 to 11, cluster disabling at 12 and 13,
 * initial settings at 14 to 20.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
	public enum XcaliburAvalonEventOpcode
	{
		XInitialTension = 20,
		XInitialBunchFactor = 19,
		XInitialNegativePeaks = 18,
		XInitialPPThreshold = 17,
		XInitialAreaThreshold = 16,
		XInitialEndThreshold = 15,
		XInitialStartThreshold = 14,
		/// <summary>
		/// Codes 12 and 13 carry neither the Timed nor the Initial prefix.
		/// </summary>
		XDisableClusterOff = 13,
		XDisableClusterOn = 12,
		XTimedForceClusterOff = 11,
		XTimedForceClusterOn = 10,
		XTimedShouldersOff = 9,
		XTimedShouldersOn = 8,
		XTimedTangentSkim = 7,
		XTimedTension = 6,
		XTimedBunchFactor = 5,
		XTimedNegativePeaks = 4,
		XTimedPPThreshold = 3,
		XTimedAreaThreshold = 2,
		XTimedEndThreshold = 1,
		XTimedStartThreshold = 0
	}
}
