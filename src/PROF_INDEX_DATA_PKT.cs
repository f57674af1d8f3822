/*
 * Managed copy of one profile index packet: a validity flag, wavelength start, end and step held
 * both as unsigned integers and as doubles, an expected wavelength, AUOffset and AUScale, a packet
 * count and a data position. The properties only read and write these fields. CopyTo and CopyFrom
 * move every field to and from one native record by fixed byte offsets, so both methods and
 * PDAScanData's 80-byte record stride must change together.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
	public class PROF_INDEX_DATA_PKT
	{
		private bool m_bValidScan;

		private uint m_nWavStart;

		private uint m_nWavEnd;

		private uint m_nWavStep;

		private double m_dWavStart;

		private double m_dWavEnd;

		private double m_dWavStep;

		private double m_dWavExpected;

		private double m_dAUOffset;

		private double m_dAUScale;

		private uint m_nNumberOfPackets;

		private int m_nDataPos;

		public bool ValidScan
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bValidScan;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_bValidScan = value;
			}
		}

		public uint UIntWavStart
		{
			get
			{
				return this.m_nWavStart;
			}
			set
			{
				this.m_nWavStart = value;
			}
		}

		public uint UIntWavEnd
		{
			get
			{
				return this.m_nWavEnd;
			}
			set
			{
				this.m_nWavEnd = value;
			}
		}

		public uint UIntWavStep
		{
			get
			{
				return this.m_nWavStep;
			}
			set
			{
				this.m_nWavStep = value;
			}
		}

		public double DoubleWavStart
		{
			get
			{
				return this.m_dWavStart;
			}
			set
			{
				this.m_dWavStart = value;
			}
		}

		public double DoubleWavEnd
		{
			get
			{
				return this.m_dWavEnd;
			}
			set
			{
				this.m_dWavEnd = value;
			}
		}

		public double DoubleWavStep
		{
			get
			{
				return this.m_dWavStep;
			}
			set
			{
				this.m_dWavStep = value;
			}
		}

		public double WavExpected
		{
			get
			{
				return this.m_dWavExpected;
			}
			set
			{
				this.m_dWavExpected = value;
			}
		}

		public double AUOffset
		{
			get
			{
				return this.m_dAUOffset;
			}
			set
			{
				this.m_dAUOffset = value;
			}
		}

		public double AUScale
		{
			get
			{
				return this.m_dAUScale;
			}
			set
			{
				this.m_dAUScale = value;
			}
		}

		public uint NumberOfPackets
		{
			get
			{
				return this.m_nNumberOfPackets;
			}
			set
			{
				this.m_nNumberOfPackets = value;
			}
		}

		public int DataPos
		{
			get
			{
				return this.m_nDataPos;
			}
			set
			{
				this.m_nDataPos = value;
			}
		}

		/// <summary>
		/// Record layout: flag as int at 0 (1 or 0), integer start, end and step at 4, 8 and 12,
		/// double start, end and step at 16, 24 and 32, expected at 40, offset at 48, scale at 56,
		/// packet count as int at 64, data position as a 64-bit integer at 72; bytes 68 to 71 are
		/// not written.
		/// </summary>
		internal unsafe void CopyTo(tagASR_PROF_INDEX_DATA_PKT* profindex)
		{
			*(int*)profindex = this.m_bValidScan ? 1 : 0;
			*(double*)((byte*)profindex + 48) = this.m_dAUOffset;
			*(double*)((byte*)profindex + 56) = this.m_dAUScale;
			*(double*)((byte*)profindex + 24) = this.m_dWavEnd;
			*(double*)((byte*)profindex + 40) = this.m_dWavExpected;
			*(double*)((byte*)profindex + 16) = this.m_dWavStart;
			*(double*)((byte*)profindex + 32) = this.m_dWavStep;
			*(long*)((byte*)profindex + 72) = (long)this.m_nDataPos;
			*(int*)((byte*)profindex + 64) = (int)this.m_nNumberOfPackets;
			*(int*)((byte*)profindex + 8) = (int)this.m_nWavEnd;
			*(int*)((byte*)profindex + 4) = (int)this.m_nWavStart;
			*(int*)((byte*)profindex + 12) = (int)this.m_nWavStep;
		}

		internal unsafe void CopyFrom(tagASR_PROF_INDEX_DATA_PKT* profindex)
		{
			// Any nonzero int reads back as valid, not only 1.
			this.m_bValidScan = (*(int*)profindex != 0);
			this.m_dAUOffset = *(double*)((byte*)profindex + 48);
			this.m_dAUScale = *(double*)((byte*)profindex + 56);
			this.m_dWavEnd = *(double*)((byte*)profindex + 24);
			this.m_dWavExpected = *(double*)((byte*)profindex + 40);
			this.m_dWavStart = *(double*)((byte*)profindex + 16);
			this.m_dWavStep = *(double*)((byte*)profindex + 32);
			// Only the low 32 bits of the stored position are kept, so a value beyond int range
			// does not read back unchanged.
			this.m_nDataPos = (int)(*(long*)((byte*)profindex + 72));
			// Unsigned values travel as the same 32-bit pattern in an int, so 4,294,967,295 is
			// stored as -1 and reads back unchanged.
			this.m_nNumberOfPackets = (uint)(*(int*)((byte*)profindex + 64));
			this.m_nWavEnd = (uint)(*(int*)((byte*)profindex + 8));
			this.m_nWavStart = (uint)(*(int*)((byte*)profindex + 4));
			this.m_nWavStep = (uint)(*(int*)((byte*)profindex + 12));
		}
	}
}
