/*
 * Field types a status-log value can have; StatusLog.headerDataType maps each to the native type
 * of the same name.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
	public enum GenericDataTypes
	{
		DOUBLE = 11,
		FLOAT = 10,
		ULONG = 9,
		USHORT = 7,
		UCHAR = 5,
		WSTRING = 13,
		STRING = 12,
		LONG = 8,
		SHORT = 6,
		ONOFF = 4,
		YESNO = 3,
		TRUEFALSE = 2,
		CHAR = 1,
		NONE = 0
	}
}
