/*
 * Holds one PDA scan: its values and its profile index packets, each copied into an internal array
 * that is created on the first write and resized on later ones. DataSize and ProfileIndexBlockSize
 * keep the counts given at write time; Data and ProfileIndexDataPackets return the arrays
 * themselves. Get_ASR_PROF_INDEX_DATA_PKT copies the packets into a new native block of 80-byte
 * records that the caller frees.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
	public class PDAScanData
	{
		private double[] m_pdData;

		private PROF_INDEX_DATA_PKT[] m_pasrProfIndexDataPkt;

		private int m_nDataSize;

		private int m_nProfileIndexBlockSize;

		public int DataSize
		{
			get
			{
				return this.m_nDataSize;
			}
		}

		public int ProfileIndexBlockSize
		{
			get
			{
				return this.m_nProfileIndexBlockSize;
			}
		}

		public void WriteData(double[] data)
		{
			this.WriteData(data.Length, data);
		}

		public void WriteData(int dataSize, double[] data)
		{
			// dataSize, not data.Length, sets the array length: CopyTo throws if data is longer,
			// and a shorter data leaves older entries (length 5 rewritten with 3 values keeps old
			// entries 3 and 4).
			bool isFirstWrite = this.m_pdData == null;
			if (isFirstWrite)
			{
				this.m_pdData = new double[dataSize];
			}
			else
			{
				Array.Resize<double>(ref this.m_pdData, dataSize);
			}
			this.m_nDataSize = dataSize;
			data.CopyTo(this.m_pdData, 0);
		}

		public void WriteProfIndexDataPackets(PROF_INDEX_DATA_PKT[] packets)
		{
			this.WriteProfIndexDataPackets(packets.Length, packets);
		}

		public void WriteProfIndexDataPackets(int packetSize, PROF_INDEX_DATA_PKT[] packets)
		{
			bool isFirstWrite = this.m_pasrProfIndexDataPkt == null;
			if (isFirstWrite)
			{
				this.m_pasrProfIndexDataPkt = new PROF_INDEX_DATA_PKT[packetSize];
			}
			else
			{
				Array.Resize<PROF_INDEX_DATA_PKT>(ref this.m_pasrProfIndexDataPkt, packetSize);
			}
			this.m_nProfileIndexBlockSize = packetSize;
			packets.CopyTo(this.m_pasrProfIndexDataPkt, 0);
		}

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] Data
		{
			get
			{
				return this.m_pdData;
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public PROF_INDEX_DATA_PKT[] ProfileIndexDataPackets
		{
			get
			{
				return this.m_pasrProfIndexDataPkt;
			}
		}

		internal unsafe tagASR_PROF_INDEX_DATA_PKT* Get_ASR_PROF_INDEX_DATA_PKT()
		{
			int index = 0;
			int blockSize = this.m_nProfileIndexBlockSize;
			int byteCount;
			// 53687091 × 80 = 4,294,967,280, the largest 80-byte total within 32 unsigned bits;
			// larger or negative counts give -1, which the uint cast makes the largest size.
			if ((uint)blockSize <= 53687091u)
			{
				byteCount = blockSize * 80;
			}
			else
			{
				byteCount = -1;
			}
			tagASR_PROF_INDEX_DATA_PKT* buffer = (tagASR_PROF_INDEX_DATA_PKT*)(Module1.@new((uint)byteCount));
			// With zero packets no record is written into the buffer.
			if (0 < this.m_nProfileIndexBlockSize)
			{
				tagASR_PROF_INDEX_DATA_PKT* current = buffer;
				do
				{
					this.m_pasrProfIndexDataPkt[index].CopyTo(current);
					index++;
					current = (tagASR_PROF_INDEX_DATA_PKT*)((byte*)current + 80);
				}
				while (index < this.m_nProfileIndexBlockSize);
			}
			return buffer;
		}
	}
}
