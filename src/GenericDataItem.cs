/*
 * Holds one typed value together with its formatting settings: a data type tag, a
 * length-or-precision number and a scientific-notation flag. BaseGenericDataItem carries the
 * settings, and each subclass adds a single value of its own primitive type. Only the double and
 * float items override ToString. They send their value and settings to Module1.StringFormat_Format
 * with no alignment. The integer items keep the default object ToString.
 */
using System.Runtime.InteropServices;

namespace ThermoFisher.Foundation.IO
{
	public class BaseGenericDataItem
	{
		private GenericDataTypes m_DataType;

		/// <summary>
		/// The formatting ToString overrides pass this value as the precision argument.
		/// </summary>
		private int m_StringLengthOrPrecision;

		private bool m_ScientificNotation;

		public GenericDataTypes DataType
		{
			get
			{
				return m_DataType;
			}
			set
			{
				m_DataType = value;
			}
		}

		public int StringLengthOrPrecision
		{
			get
			{
				return m_StringLengthOrPrecision;
			}
			set
			{
				m_StringLengthOrPrecision = value;
			}
		}

		public bool IsScientificNotation
		{
			// Marshals the flag as a one-byte value for native callers, not as a four-byte BOOL.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_ScientificNotation;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_ScientificNotation = value;
			}
		}
	}
	public class DoubleDataItem : BaseGenericDataItem
	{
		private double m_ItemValue;

		public double ItemValue
		{
			get
			{
				return m_ItemValue;
			}
			set
			{
				m_ItemValue = value;
			}
		}

		public override string ToString()
		{
			// The value, the precision from StringLengthOrPrecision and the scientific flag are
			// passed to the shared formatter with AlignNone, so no padding or alignment is
			// requested.
			return Module1.StringFormat_Format(m_ItemValue, 0, StringLengthOrPrecision, StringUtilities.StringFormat.FormatFlags.AlignNone, IsScientificNotation);
		}
	}
	public class IntDataItem : BaseGenericDataItem
	{
		private int m_ItemValue;

		public int ItemValue
		{
			get
			{
				return m_ItemValue;
			}
			set
			{
				m_ItemValue = value;
			}
		}
	}
	public class UIntDataItem : BaseGenericDataItem
	{
		private uint m_ItemValue;

		public uint ItemValue
		{
			get
			{
				return m_ItemValue;
			}
			set
			{
				m_ItemValue = value;
			}
		}
	}
	public class ShortDataItem : BaseGenericDataItem
	{
		private short m_ItemValue;

		public short ItemValue
		{
			get
			{
				return m_ItemValue;
			}
			set
			{
				m_ItemValue = value;
			}
		}
	}
	public class UShortDataItem : BaseGenericDataItem
	{
		private ushort m_ItemValue;

		public ushort ItemValue
		{
			get
			{
				return m_ItemValue;
			}
			set
			{
				m_ItemValue = value;
			}
		}
	}
	public class FloatDataItem : BaseGenericDataItem
	{
		private float m_ItemValue;

		public float ItemValue
		{
			get
			{
				return m_ItemValue;
			}
			set
			{
				m_ItemValue = value;
			}
		}

		public override string ToString()
		{
			// The float is widened to double, so it is formatted the same way as DoubleDataItem.
			return Module1.StringFormat_Format((double)m_ItemValue, 0, StringLengthOrPrecision, StringUtilities.StringFormat.FormatFlags.AlignNone, IsScientificNotation);
		}
	}
}
