/*
 * Tells initial events (0) from timed events (1).
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
	public enum XcaliburAvalonEventKind
	{
		XInitialEvent,
		XTimedEvent
	}
}
