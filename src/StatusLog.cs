/*
 * Holds one status record as three parallel arrays of labels, values and field types, kept at one
 * shared length, plus an RT value. Setting Length creates or resizes all three arrays together,
 * AddRecord fills one index across them, and the array properties return the arrays themselves.
 * headerDataType translates each field type to the native type of the same name.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
	public class StatusLog
	{
		private int arrayLength;

		private double rt;

		private string[] labelsArray;

		private object[] valuesArray;

		private GenericDataTypes[] dataTypeArray;

		public int Length
		{
			get
			{
				return this.arrayLength;
			}
			set
			{
				// A negative length is ignored, leaving arrays and Length as they were; resizing
				// keeps entries below the new length, so growing from 2 to 4 keeps indexes 0 and 1
				// and adds empty entries.
				if (value >= 0)
				{
					if (this.labelsArray == null)
					{
						this.labelsArray = new string[value];
					}
					else
					{
						Array.Resize<string>(ref this.labelsArray, value);
					}
					if (this.valuesArray == null)
					{
						this.valuesArray = new object[value];
					}
					else
					{
						Array.Resize<object>(ref this.valuesArray, value);
					}
					if (this.dataTypeArray == null)
					{
						this.dataTypeArray = new GenericDataTypes[value];
					}
					else
					{
						Array.Resize<GenericDataTypes>(ref this.dataTypeArray, value);
					}
					this.arrayLength = value;
				}
			}
		}

		public double RT
		{
			get
			{
				return this.rt;
			}
			set
			{
				// Only positive values are stored; zero or a negative value keeps the previous RT.
				if (value > 0.0)
				{
					this.rt = value;
				}
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public string[] LabelsArray
		{
			get
			{
				return this.labelsArray;
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public object[] ValuesArray
		{
			get
			{
				return this.valuesArray;
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public GenericDataTypes[] DataTypeArray
		{
			get
			{
				return this.dataTypeArray;
			}
		}

		/// <summary>
		/// This constructor leaves rt at 0, which RT keeps until a positive value is set.
		/// </summary>
		public StatusLog(int length)
		{
			this.Length = length;
		}

		public StatusLog()
		{
			this.Length = 0;
			// Starts at -1, a value the RT setter could never store itself.
			this.rt = -1.0;
		}

		public void AddRecord(int index, string label, GenericDataTypes type, object value)
		{
			// Indexes at or past Length are dropped without error; a negative index passes this
			// check and throws on the array access.
			if (index < this.arrayLength)
			{
				this.labelsArray[index] = label;
				this.dataTypeArray[index] = type;
				this.valuesArray[index] = value;
			}
		}

		internal eGenericDataTypes headerDataType(GenericDataTypes data)
		{
			// A value outside the listed members falls through to GDTYPE_NONE.
			eGenericDataTypes result = eGenericDataTypes.GDTYPE_NONE;
			switch (data)
			{
			case GenericDataTypes.NONE:
				result = eGenericDataTypes.GDTYPE_NONE;
				break;
			case GenericDataTypes.CHAR:
				result = eGenericDataTypes.GDTYPE_CHAR;
				break;
			case GenericDataTypes.TRUEFALSE:
				result = eGenericDataTypes.GDTYPE_TRUEFALSE;
				break;
			case GenericDataTypes.YESNO:
				result = eGenericDataTypes.GDTYPE_YESNO;
				break;
			case GenericDataTypes.ONOFF:
				result = eGenericDataTypes.GDTYPE_ONOFF;
				break;
			case GenericDataTypes.UCHAR:
				result = eGenericDataTypes.GDTYPE_UCHAR;
				break;
			case GenericDataTypes.SHORT:
				result = eGenericDataTypes.GDTYPE_SHORT;
				break;
			case GenericDataTypes.USHORT:
				result = eGenericDataTypes.GDTYPE_USHORT;
				break;
			case GenericDataTypes.LONG:
				result = eGenericDataTypes.GDTYPE_LONG;
				break;
			case GenericDataTypes.ULONG:
				result = eGenericDataTypes.GDTYPE_ULONG;
				break;
			case GenericDataTypes.FLOAT:
				result = eGenericDataTypes.GDTYPE_FLOAT;
				break;
			case GenericDataTypes.DOUBLE:
				result = eGenericDataTypes.GDTYPE_DOUBLE;
				break;
			case GenericDataTypes.STRING:
				result = eGenericDataTypes.GDTYPE_STRING;
				break;
			case GenericDataTypes.WSTRING:
				result = eGenericDataTypes.GDTYPE_WSTRING;
				break;
			}
			return result;
		}
	}
}
