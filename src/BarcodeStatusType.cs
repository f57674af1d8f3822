/*
 * Barcode read outcomes, from no read (0) through read, unreadable and error to waiting (4).
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
	public enum BarcodeStatusType
	{
		BarcodeWait = 4,
		BarcodeError = 3,
		BarcodeUnreadable = 2,
		BarcodeRead = 1,
		BarcodeNoRead = 0
	}
}
