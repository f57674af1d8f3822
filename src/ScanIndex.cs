using System;

namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// The index entry of one MS scan (RawScan.GetScanIndex). The properties are those that
	/// ScanStats.FromIndex reads from the same native record.
	/// </summary>
	[Serializable]
	public class ScanIndex
	{
		private int m_segment;

		private int m_scanEvent;

		private int m_scanNumber;

		private int m_packetType;

		private int m_packets;

		private double m_startTime;

		private double m_tic;

		private double m_basePeakIntensity;

		private double m_basePeakMass;

		private double m_lowMass;

		private double m_highMass;

		public ScanIndex()
		{
		}

		public int SegmentNumber { get{ return m_segment; } set{ m_segment = value; } }
		public int ScanEventNumber { get{ return m_scanEvent; } set{ m_scanEvent = value; } }
		public int ScanNumber { get{ return m_scanNumber; } set{ m_scanNumber = value; } }
		public int PacketType { get{ return m_packetType; } set{ m_packetType = value; } }
		public int PacketCount { get{ return m_packets; } set{ m_packets = value; } }
		public double StartTime { get{ return m_startTime; } set{ m_startTime = value; } }
		public double TIC { get{ return m_tic; } set{ m_tic = value; } }
		public double BasePeakIntensity { get{ return m_basePeakIntensity; } set{ m_basePeakIntensity = value; } }
		public double BasePeakMass { get{ return m_basePeakMass; } set{ m_basePeakMass = value; } }
		public double LowMass { get{ return m_lowMass; } set{ m_lowMass = value; } }
		public double HighMass { get{ return m_highMass; } set{ m_highMass = value; } }

		/// <summary>
		/// Reads the record by byte offset, as ScanStats.FromIndex does: event (ushort) at 8,
		/// segment (ushort) at 10, scan number 12, packet type 16, packet count 20, then doubles:
		/// start time 24, TIC 32, base peak intensity 40, base peak mass 48, low mass 56, high
		/// mass 64.
		/// </summary>
		internal unsafe void CopyFrom(_fi_scan_index* index)
		{
			m_scanEvent = *(ushort*)((byte*)index + 8);
			m_segment = *(ushort*)((byte*)index + 10);
			m_scanNumber = *(int*)((byte*)index + 12);
			m_packetType = *(int*)((byte*)index + 16);
			m_packets = *(int*)((byte*)index + 20);
			m_startTime = *(double*)((byte*)index + 24);
			m_tic = *(double*)((byte*)index + 32);
			m_basePeakIntensity = *(double*)((byte*)index + 40);
			m_basePeakMass = *(double*)((byte*)index + 48);
			m_lowMass = *(double*)((byte*)index + 56);
			m_highMass = *(double*)((byte*)index + 64);
		}
	}
}
