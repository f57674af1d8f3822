/*
 * Holds one peak's intensity, position, base peak, scan number and seven flags, and moves them to
 * and from a native _fi_data_peak record through CopyTo and CopyFrom. The record is read as raw
 * bytes: doubles at offsets 0 and 8, a float at 16, an int at 20 and a flag byte at 24 whose bits
 * 0 to 6 hold the flags in declaration order. Both methods use the same offsets and masks, so a
 * change to one must be matched in the other.
 */
using Microsoft.VisualC;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ThermoFisher.Foundation.IO;

namespace ThermoFisher.Foundation.IO
{
	public class DATAPEAK : ICloneable
	{
		private double m_Intensity;

		private double m_Position;

		private float m_BasePeak;

		private int m_Scan;

		private bool m_Saturated;

		private bool m_Fragmented;

		private bool m_Merged;

		private bool m_Exception;

		private bool m_Reference;

		private bool m_Modified;

		private bool m_LockPeak;

		public double Intensity
		{
			get
			{
				return m_Intensity;
			}
			set
			{
				m_Intensity = value;
			}
		}

		public double Position
		{
			get
			{
				return m_Position;
			}
			set
			{
				m_Position = value;
			}
		}

		public float BasePeak
		{
			get
			{
				return m_BasePeak;
			}
			set
			{
				m_BasePeak = value;
			}
		}

		public int Scan
		{
			get
			{
				return m_Scan;
			}
			set
			{
				m_Scan = value;
			}
		}

		public bool Saturated
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_Saturated;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_Saturated = value;
			}
		}

		public bool Fragmented
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_Fragmented;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_Fragmented = value;
			}
		}

		public bool Merged
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_Merged;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_Merged = value;
			}
		}

		public bool Exception
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_Exception;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_Exception = value;
			}
		}

		public bool Reference
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_Reference;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_Reference = value;
			}
		}

		public bool Modified
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_Modified;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_Modified = value;
			}
		}

		public bool LockPeak
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_LockPeak;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_LockPeak = value;
			}
		}

		/// <summary>
		/// Writes every field into the record, so the caller must pass a pointer to at least 25
		/// writable bytes. Bit 7 of the flag byte keeps whatever value it had.
		/// </summary>
		internal unsafe void CopyTo(_fi_data_peak* sink)
		{
			*(double*)sink = m_Intensity;
			*(double*)((byte*)sink + 8) = m_Position;
			*(float*)((byte*)sink + 16) = m_BasePeak;
			*(int*)((byte*)sink + 20) = m_Scan;
			sbyte* pFlags = (sbyte*)((byte*)sink + 24);
			int saturated = m_Saturated ? 1 : 0;
			// Each step computes ((bit ^ old) & mask) ^ old, which sets only the masked bit to the
			// flag and keeps the other bits. For old 0b0101 and a false flag, (0 ^ 5) & 1 = 1 and
			// 1 ^ 5 = 4, so bit 0 is cleared.
			sbyte withSaturated = (sbyte)((saturated ^ *pFlags) & 1 ^ *pFlags);
			*pFlags = withSaturated;
			int fragmented = m_Fragmented ? 1 : 0;
			// Each later step starts from the previous result rather than reading the byte again,
			// so the byte gathers all seven bits in turn.
			sbyte withFragmented = (sbyte)((fragmented * 2 ^ withSaturated) & 2 ^ withSaturated);
			*pFlags = withFragmented;
			int merged = m_Merged ? 1 : 0;
			sbyte withMerged = (sbyte)((merged * 4 ^ withFragmented) & 4 ^ withFragmented);
			*pFlags = withMerged;
			int exception = m_Exception ? 1 : 0;
			sbyte withException = (sbyte)((exception * 8 ^ withMerged) & 8 ^ withMerged);
			*pFlags = withException;
			int @reference = m_Reference ? 1 : 0;
			sbyte withReference = (sbyte)((@reference * 16 ^ withException) & 0x10 ^ withException);
			*pFlags = withReference;
			int modified = m_Modified ? 1 : 0;
			sbyte withModified = (sbyte)((modified * 32 ^ withReference) & 0x20 ^ withReference);
			*pFlags = withModified;
			int lockPeak = m_LockPeak ? 1 : 0;
			*pFlags = (sbyte)((lockPeak * 64 ^ withModified) & 0x40 ^ withModified);
		}

		internal unsafe void CopyFrom(_fi_data_peak* source)
		{
			byte* bytes = (byte*)source;
			m_Intensity = *(double*)bytes;
			m_Position = *(double*)(bytes + 8);
			m_BasePeak = *(float*)(bytes + 16);
			m_Scan = *(int*)(bytes + 20);
			// The flag byte is read as signed and widened to int. A set bit 7 makes the value
			// negative, but none of the masks 1 to 0x40 tests it, so it is ignored.
			int flags = *(sbyte*)(bytes + 24);
			m_Saturated = (flags & 1) != 0;
			m_Fragmented = (flags & 2) != 0;
			m_Merged = (flags & 4) != 0;
			m_Exception = (flags & 8) != 0;
			m_Reference = (flags & 0x10) != 0;
			m_Modified = (flags & 0x20) != 0;
			m_LockPeak = (flags & 0x40) != 0;
		}

		public DATAPEAK()
		{
		}

		/// <summary>
		/// MemberwiseClone copies every field, and all of them are value types, so the clone shares
		/// no state with this peak.
		/// </summary>
		public virtual object Clone()
		{
			return MemberwiseClone();
		}
	}
}
