/*
 * Managed copies of two fixed-layout native records: a label peak and a noise packet. CopyTo and
 * CopyFrom move each field to or from a byte offset inside the native record. A label peak takes
 * 26 bytes: a double at 0, four floats at 8 to 20, and two bytes at 24 and 25. A noise packet
 * takes 12 bytes: three floats at 0, 4 and 8. These sizes must match the strides that callers use
 * when they walk native arrays of these records.
 */
using System;

namespace ThermoFisher.Foundation.IO
{
	public class LABELPEAK : ICloneable
	{
		private double m_Mass;

		private float m_Intensity;

		private float m_Resolution;

		private float m_Baseline;

		private float m_Noise;

		private byte m_Charge;

		private byte m_Flags;

		/// <summary>
		/// Writes the fields into native memory at the fixed offsets. sink must point to at least
		/// 26 writable bytes.
		/// </summary>
		internal unsafe void CopyTo(LabelPeak* sink)
		{
			*(double*)sink = m_Mass;
			*(float*)((nint)sink + 8) = m_Intensity;
			*(float*)((nint)sink + 12) = m_Resolution;
			*(float*)((nint)sink + 16) = m_Baseline;
			*(float*)((nint)sink + 20) = m_Noise;
			*(sbyte*)((nint)sink + 24) = (sbyte)m_Charge;
			*(sbyte*)((nint)sink + 25) = (sbyte)m_Flags;
		}

		/// <summary>
		/// The reverse of CopyTo: it reads 26 bytes from source using the same offsets.
		/// </summary>
		internal unsafe void CopyFrom(LabelPeak* source)
		{
			m_Mass = *(double*)source;
			m_Intensity = *(float*)((nint)source + 8);
			m_Resolution = *(float*)((nint)source + 12);
			m_Baseline = *(float*)((nint)source + 16);
			m_Noise = *(float*)((nint)source + 20);
			m_Charge = (byte)(*(sbyte*)((nint)source + 24));
			m_Flags = (byte)(*(sbyte*)((nint)source + 25));
		}

		/// <summary>
		/// Every field is a value type, so the member-wise copy gives a fully independent peak.
		/// </summary>
		public virtual object Clone()
		{
			return (LABELPEAK)MemberwiseClone();
		}

		public double Mass
		{
			get
			{
				return m_Mass;
			}
			set
			{
				m_Mass = value;
			}
		}

		public float Intensity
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

		public float Resolution
		{
			get
			{
				return m_Resolution;
			}
			set
			{
				m_Resolution = value;
			}
		}

		public float Baseline
		{
			get
			{
				return m_Baseline;
			}
			set
			{
				m_Baseline = value;
			}
		}

		public float Noise
		{
			get
			{
				return m_Noise;
			}
			set
			{
				m_Noise = value;
			}
		}

		public byte Charge
		{
			get
			{
				return m_Charge;
			}
			set
			{
				m_Charge = value;
			}
		}

		public byte Flags
		{
			get
			{
				return m_Flags;
			}
			set
			{
				m_Flags = value;
			}
		}
	}

	public class NOISEINFOPACKET : ICloneable
	{
		private float m_Mass;

		private float m_Noise;

		private float m_Baseline;

		/// <summary>
		/// Writes the three floats back to back, so sink needs 12 writable bytes.
		/// </summary>
		internal unsafe void CopyTo(NoiseInfoPacket* sink)
		{
			*(float*)sink = m_Mass;
			*(float*)((nint)sink + 4) = m_Noise;
			*(float*)((nint)sink + 8) = m_Baseline;
		}

		/// <summary>
		/// Reads the three floats from offsets 0, 4 and 8.
		/// </summary>
		internal unsafe void CopyFrom(NoiseInfoPacket* source)
		{
			m_Mass = *(float*)source;
			m_Noise = *(float*)((nint)source + 4);
			m_Baseline = *(float*)((nint)source + 8);
		}

		/// <summary>
		/// All fields are floats, so the shallow copy is a complete copy.
		/// </summary>
		public virtual object Clone()
		{
			return (NOISEINFOPACKET)MemberwiseClone();
		}

		public float Mass
		{
			get
			{
				return m_Mass;
			}
			set
			{
				m_Mass = value;
			}
		}

		public float Noise
		{
			get
			{
				return m_Noise;
			}
			set
			{
				m_Noise = value;
			}
		}

		public float Baseline
		{
			get
			{
				return m_Baseline;
			}
			set
			{
				m_Baseline = value;
			}
		}
	}
}
