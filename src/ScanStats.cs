/*
 * Holds the summary of one scan: numbering, timing, TIC, base peak, mass range, packet type and,
 * for UV-style records, channel and wavelength data. Each FromIndex overload fills every field
 * from a native index record read at fixed byte offsets, and sets the fields that record lacks to
 * zero or false.
 */
namespace ThermoFisher.Foundation.IO
{
	using System;
	using System.Runtime.InteropServices;

	[Serializable]
	public class ScanStats : ICloneable
	{
		#region Fields
		int m_segment;
		int m_scanEvent;
		int m_scanNumber;
		int m_packets;
		double m_startTime;
		double m_tic;
		double m_basePeakMass;
		double m_basePeakIntensity;
		double m_lowMass;
		double m_highMass;
		int m_packetType;
		int m_nNumberOfChannels;
		bool m_bUniformTime;
		double m_dFrequency;
		double m_dShortWavelength;
		double m_dLongWavelength;
		#endregion Fields

		#region ICloneable Members
		/// <summary>
		/// Every field is a value type, so the memberwise copy is fully independent of the
		/// original.
		/// </summary>
		public virtual object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion

		#region Properties
		public double LongWavelength { get{ return m_dLongWavelength; } set{ m_dLongWavelength = value; } }
		public double ShortWavelength { get{ return m_dShortWavelength; } set{ m_dShortWavelength = value; } }
		public double Frequency { get{ return m_dFrequency; } set{ m_dFrequency = value; } }
		public bool UniformTime { [return: MarshalAs(UnmanagedType.U1)] get{ return m_bUniformTime; } [param: MarshalAs(UnmanagedType.U1)] set{ m_bUniformTime = value; } }
		public int NumberOfChannels { get{ return m_nNumberOfChannels; } set{ m_nNumberOfChannels = value; } }
		public int SegmentNumber { get{ return m_segment; } set{ m_segment = value; } }
		public int ScanEventNumber { get{ return m_scanEvent; } set{ m_scanEvent = value; } }
		public int ScanNumber { get{ return m_scanNumber; } set{ m_scanNumber = value; } }
		public int PacketCount { get{ return m_packets; } set{ m_packets = value; } }
		public double StartTime { get{ return m_startTime; } set{ m_startTime = value; } }
		public double TIC { get{ return m_tic; } set{ m_tic = value; } }
		public double BasePeakMass { get{ return m_basePeakMass; } set{ m_basePeakMass = value; } }
		public double BasePeakIntensity { get{ return m_basePeakIntensity; } set{ m_basePeakIntensity = value; } }
		public double LowMass { get{ return m_lowMass; } set{ m_lowMass = value; } }
		public double HighMass { get{ return m_highMass; } set{ m_highMass = value; } }
		public int PacketType { get{ return m_packetType; } set{ m_packetType = value; } }
		#endregion Properties

		#region Methods
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsCentroidScan()
		{
			// Only a result of exactly 1 from Module1.IsCentroidScan counts as true.
			return (Module1.IsCentroidScan(this.m_packetType) == 1);
		}

		unsafe internal void FromIndex(_fi_uv_scan_index *index)
		{
			// The UV record has no segment, event, base peak or mass range, so those fields are
			// zeroed. Int offsets times 4 give bytes: scan number at 4, packet type 8, packet
			// count 12, channels 16, uniform-time flag 20, frequency 24, start time 32, short and
			// long wavelength 40 and 48, and TIC 56.
			m_segment = 0;
			m_scanEvent = 0;
			m_scanNumber = *(((int *) index) + 1) ;
			m_packets = *(((int *) index) + 3);
			m_startTime = *((double *) (((int *) index) + 8));
			m_tic =* ((double *) (((int *) index) + 14));
			m_basePeakMass = 0;
			m_basePeakIntensity = 0;
			m_lowMass = 0;
			m_highMass = 0;
			m_packetType = *(((int *) index) + 2);
			m_nNumberOfChannels  = *(((int *) index) + 4);
			int uniformTime ;
			// Any nonzero int means uniform time.
			if(*(((int *) index) + 5) == 0)
				uniformTime = 0;
			else
				uniformTime = 1;
			m_bUniformTime = 0 != uniformTime;
			m_dFrequency = *((double *) (((int *) index) + 6));
			m_dShortWavelength = *((double *) (((int *) index) + 10));
			m_dLongWavelength = *((double *) (((int *) index) + 12));
		}

		unsafe internal void FromIndex(_fi_scan_index *index)
		{
			// The int at byte 8 holds two 16-bit values: the ushort at byte 10 becomes the
			// segment, and the int's low 16 bits become the scan event.
			m_segment = *(((ushort *) (((int *)index) + 2)) + 1);
			m_scanEvent = (ushort) *(((int *) index) + 2);
			// The remaining byte offsets are scan number 12, packet type 16, packet count 20,
			// start time 24, TIC 32, base peak intensity 40 then base peak mass 48, and low and
			// high mass 56 and 64; the UV-only fields are cleared.
			m_scanNumber = *(((int *) index) + 3);
			m_packets = *(((int *) index) + 5);
			m_startTime = *((double *) (((int *) index) + 6));
			m_tic = *((double *) (((int *) index) + 8));
			m_basePeakMass = *((double *) (((int *) index) + 12));
			m_basePeakIntensity = *((double *) (((int *) index) + 10));
			m_lowMass = *((double *) (((int *) index) + 14));
			m_highMass =*((double *) (((int *) index) + 16));
			m_packetType = *(((int *) index) + 4);
			m_nNumberOfChannels = 0;
			m_bUniformTime = false;
			m_dFrequency = 0;
			m_dShortWavelength = 0;
			m_dLongWavelength = 0;
		}
		#endregion Methods
	}
}
