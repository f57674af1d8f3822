/*
 * Device life-cycle states in order: new, setup, ready, acquiring, finished, with error as 5.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
	public enum VirtualDeviceAcquireStatus
	{
		DeviceStatusError = 5,
		DeviceStatusFinished = 4,
		DeviceStatusAcquiring = 3,
		DeviceStatusReady = 2,
		DeviceStatusSetup = 1,
		DeviceStatusNew = 0
	}
}
