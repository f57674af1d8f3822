using System;
using System.Runtime.InteropServices;

namespace ThermoFisher.Foundation.IO
{
	public partial class RawScan : ICloneable, IDisposable
	{
		private unsafe CRawScan* m_pRawScan;

		public unsafe static implicit operator CRawScan*(RawScan rawScan)
		{
			return rawScan.m_pRawScan;
		}

		internal unsafe void CopyFrom(CRawScan* source)
		{
			Module1.CRawScan_Assign(m_pRawScan, source);
		}

		internal unsafe RawScan(CRawScan* source)
		{
			m_pRawScan = source;
		}

		public virtual unsafe object Clone()
		{
			return new RawScan(m_pRawScan);
		}

		public unsafe ScanIndex GetScanIndex()
		{
			ScanIndex scanIndex = new ScanIndex();
			scanIndex.CopyFrom(Module1.CRawScan_GetScanIndex(m_pRawScan));
			return scanIndex;
		}

		public unsafe int GetNumSegments()
		{
			return Module1.CRawScan_GetNSegments(m_pRawScan);
		}

		public unsafe void ToCentroid()
		{
			Module1.CRawScan_ToCentroid(m_pRawScan);
		}

		/// <summary>
		/// Reads segment 0 only. Each native data peak is 32 bytes long. A count of zero gives an
		/// empty array, and the peak pointer is not dereferenced.
		/// </summary>
		public unsafe DATAPEAK[] GetReadings()
		{
			int num = Module1.CRawScan_GetNPeaks(m_pRawScan, 0);
			DATAPEAK[] array = new DATAPEAK[num];
			_fi_data_peak* peaks = Module1.CRawScan_GetPeaks(m_pRawScan, 0);
			int num2 = 0;
			if (0 < num)
			{
				_fi_data_peak* ptr = peaks;
				while (true)
				{
					array[num2] = new DATAPEAK();
					array[num2].CopyFrom(ptr);
					num2++;
					ptr = (_fi_data_peak*)((nint)ptr + 32);
					if (num2 >= num)
					{
						break;
					}
				}
			}
			return array;
		}

		public unsafe DATAPEAK[] GetReadings(int segment)
		{
			int num = Module1.CRawScan_GetNPeaks(m_pRawScan, segment);
			DATAPEAK[] array = new DATAPEAK[num];
			_fi_data_peak* peaks = Module1.CRawScan_GetPeaks(m_pRawScan, segment);
			int num2 = 0;
			if (0 < num)
			{
				_fi_data_peak* ptr = peaks;
				while (true)
				{
					array[num2] = new DATAPEAK();
					array[num2].CopyFrom(ptr);
					num2++;
					ptr = (_fi_data_peak*)((nint)ptr + 32);
					if (num2 >= num)
					{
						break;
					}
				}
			}
			return array;
		}

		public unsafe SegmentedScanData GetSegmentedScan(int scanNumber)
		{
			return new SegmentedScanData(m_pRawScan, scanNumber);
		}

		public unsafe int GetNumReadings()
		{
			return Module1.CRawScan_GetNPeaks(m_pRawScan, 0);
		}

		public unsafe int GetNumReadings(int segment)
		{
			return Module1.CRawScan_GetNPeaks(m_pRawScan, segment);
		}

		/// <summary>
		/// Flattens all segments into two parallel arrays. Item1 takes the double at offset 8 of
		/// each peak and Item2 takes the double at offset 0. The first pass adds up the per-segment
		/// counts so each array is allocated once. For example, segments holding 3 and 5 peaks give
		/// arrays of length 8.
		/// </summary>
		public unsafe Tuple<double[], double[]> GetSimpleScanData()
		{
			int num = Module1.CRawScan_GetNSegments(m_pRawScan);
			int num2 = 0;
			int[] array = new int[num - 1 + 1];
			int num3 = 0;
			if (0 < num)
			{
				do
				{
					int num4 = Module1.CRawScan_GetNPeaks(m_pRawScan, num3);
					array[num3] = num4;
					num2 = num4 + num2;
					num3++;
				}
				while (num3 < num);
			}
			double[] array2 = new double[num2];
			double[] array3 = new double[num2];
			int num5 = 0;
			num3 = 0;
			if (0 < num)
			{
				do
				{
					_fi_data_peak* ptr = Module1.CRawScan_GetPeaks(m_pRawScan, num3);
					// A segment with no peak buffer is skipped. Its slots are never written, so
					// they stay 0 at the tail of both arrays.
					if (ptr != null)
					{
						int num6 = array[num3];
						// End pointer for this segment: count times the 32-byte peak size.
						_fi_data_peak* ptr2 = (_fi_data_peak*)((nint)ptr + num6 * 32);
						if (ptr < ptr2)
						{
							do
							{
								array2[num5] = *(double*)((nint)ptr + 8);
								array3[num5] = *(double*)ptr;
								num5++;
								ptr = (_fi_data_peak*)((nint)ptr + 32);
							}
							while (ptr < ptr2);
						}
					}
					num3++;
				}
				while (num3 < num);
			}
			return Tuple.Create(array2, array3);
		}

		public unsafe LABELPEAK[] GetLabelPeaks()
		{
			int num = Module1.CRawScan_GetNLabelPeaks(m_pRawScan);
			LABELPEAK[] array = new LABELPEAK[num];
			LabelPeak* labelPeaks = Module1.CRawScan_GetLabelPeaks(m_pRawScan);
			int num2 = 0;
			if (0 < num)
			{
				LabelPeak* ptr = labelPeaks;
				while (true)
				{
					array[num2] = new LABELPEAK();
					array[num2].CopyFrom(ptr);
					num2++;
					ptr = (LabelPeak*)((nint)ptr + 26);
					if (num2 >= num)
					{
						break;
					}
				}
			}
			return array;
		}

		/// <summary>
		/// Returns null rather than an empty object when the scan has no label buffer.
		/// </summary>
		public unsafe LabelData GetLabelData()
		{
			int num = Module1.CRawScan_GetNLabelPeaks(m_pRawScan);
			LabelPeak* labelPeaks = Module1.CRawScan_GetLabelPeaks(m_pRawScan);
			if (labelPeaks == null)
			{
				return null;
			}
			return new LabelData(num, labelPeaks);
		}

		public unsafe int GetNrOfLabelPeaks()
		{
			return Module1.CRawScan_GetNLabelPeaks(m_pRawScan);
		}

		public unsafe int GetNrOfNoiseInfoPackets()
		{
			return Module1.CRawScan_GetNNoisePackets(m_pRawScan);
		}

		public unsafe NOISEINFOPACKET[] GetNoiseInfoPackets()
		{
			int num = Module1.CRawScan_GetNNoisePackets(m_pRawScan);
			NOISEINFOPACKET[] array = new NOISEINFOPACKET[num];
			NoiseInfoPacket* noiseInfoPacket = Module1.CRawScan_GetNoisePackets(m_pRawScan);
			int num2 = 0;
			if (0 < num)
			{
				NoiseInfoPacket* ptr = noiseInfoPacket;
				while (true)
				{
					array[num2] = new NOISEINFOPACKET();
					array[num2].CopyFrom(ptr);
					num2++;
					ptr = (NoiseInfoPacket*)((nint)ptr + 12);
					if (num2 >= num)
					{
						break;
					}
				}
			}
			return array;
		}

		public unsafe void SetNumberOfSegments(int segment)
		{
			Module1.CRawScan_SetNSegments(m_pRawScan, segment);
		}

		public unsafe void SetSegmentMassRange(double lomass, double himass, int segment)
		{
			Module1.CRawScan_SetSegmentMassRange(m_pRawScan, lomass, himass, segment);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetLabelPeaks(LABELPEAK[] labels)
		{
			unchecked
			{
				uint num = (uint)labels.Length;
				// Caps the byte count so it cannot wrap. 165191049 × 26 = 4294967274 still fits in
				// a uint; one more label would overflow, so larger counts request uint.MaxValue
				// instead.
				uint num2 = ((num <= 165191049) ? (num * 26) : uint.MaxValue);
				LabelPeak* ptr = (LabelPeak*)Module1.@new(num2);
				int num3 = 0;
				if (0 < labels.Length)
				{
					LabelPeak* ptr2 = ptr;
					while (true)
					{
						labels[num3].CopyTo(ptr2);
						num3++;
						ptr2 = (LabelPeak*)((nint)ptr2 + 26);
						if (num3 >= labels.Length)
						{
							break;
						}
					}
				}
				// The result is captured before the temporary buffer is freed, so the native call
				// finishes reading the buffer before it is deleted.
				bool result = Module1.CRawScan_SetLabelPeaks(m_pRawScan, ptr, labels.Length);
				Module1.delete((void*)ptr);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetNoiseInfoPackets(NOISEINFOPACKET[] packets)
		{
			unchecked
			{
				uint num = (uint)packets.Length;
				// The same overflow cap for 12-byte packets: 357913941 × 12 = 4294967292 is the
				// largest size that fits.
				uint num2 = ((num <= 357913941) ? (num * 12) : uint.MaxValue);
				NoiseInfoPacket* ptr = (NoiseInfoPacket*)Module1.@new(num2);
				int num3 = 0;
				if (0 < packets.Length)
				{
					NoiseInfoPacket* ptr2 = ptr;
					while (true)
					{
						packets[num3].CopyTo(ptr2);
						num3++;
						ptr2 = (NoiseInfoPacket*)((nint)ptr2 + 12);
						if (num3 >= packets.Length)
						{
							break;
						}
					}
				}
				// As in SetLabelPeaks, the temporary buffer is freed once the native call has read it.
				bool result = Module1.CRawScan_SetNoisePackets(m_pRawScan, ptr, packets.Length);
				Module1.delete((void*)ptr);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WriteInstData(ScanEvent scanEvent)
		{
			bool result = false;
			CScanEvent* value;
			if (m_pRawScan != null && scanEvent != null)
			{
				// Raw 260-byte allocation, constructed in place. The flag makes the catch free the
				// raw memory only if construction threw, so a half-built object is never
				// destroyed.
				CScanEvent* ptr = (CScanEvent*)Module1.@new(260u);
				bool flag = default(bool);
				try
				{
					if (ptr != null)
					{
						value = Module1.CScanEvent_Construct(ptr);
						flag = true;
					}
					else
					{
						value = null;
						flag = true;
					}
				}
				catch
				{
					if (!flag)
					{
						Module1.delete((void*)ptr);
					}
					throw;
				}
				scanEvent.ToCScanEvent(value);
				result = Module1.CVirtualMS_WriteScan(Module1.CRawScan_GetVirtualMS(m_pRawScan), m_pRawScan, value) > 0;
				// A constructed event is torn down first and then its memory is freed; the order
				// matches how it was built.
				if (value != null)
				{
					Module1.CScanEvent_Destroy(value);
					Module1.delete((void*)value);
				}
			}
			return result;
		}

		public unsafe RawScan op_SubtractionAssignment(RawScan inScan)
		{
			RawScan result = null;
			CRawScan* ptr = m_pRawScan;
			if (ptr != null)
			{
				CRawScan* pRawScan = inScan.m_pRawScan;
				if (pRawScan != null)
				{
					Module1.CRawScan_Subtract(ptr, pRawScan);
					result = this;
				}
			}
			return result;
		}

		/// <summary>
		/// Does nothing if either native scan is absent.
		/// </summary>
		public unsafe void Subtract(RawScan inScan)
		{
			CRawScan* ptr = m_pRawScan;
			if (ptr != null)
			{
				CRawScan* pRawScan = inScan.m_pRawScan;
				if (pRawScan != null)
				{
					Module1.CRawScan_Subtract(ptr, pRawScan);
				}
			}
		}

		public unsafe double MassResolution
		{
			get
			{
				return Module1.CRawScan_GetMassResolution(m_pRawScan);
			}
			set
			{
				Module1.CRawScan_SetMassResolution(m_pRawScan, value);
			}
		}

		/// <summary>
		/// flags is promoted to int. Shifting left by (31 - n) and then arithmetically right by 31
		/// gives -1 when bit n is set and 0 otherwise. Bits 0 to 6 map to Saturated, Fragmented,
		/// Merged, Exception, Reference, Modified and LockPeak. For example, flags 0x05 gives
		/// Saturated | Merged.
		/// </summary>
		private unsafe PeakOptions GetPeakFlag(_fi_data_peak* pPeak)
		{
			PeakOptions result = PeakOptions.None;
			byte flags = *(byte*)((nint)pPeak + 24);
			if (((flags << 31) >> 31) != 0)
			{
				result = PeakOptions.Saturated;
			}
			if (((flags << 30) >> 31) != 0)
			{
				result = result | PeakOptions.Fragmented;
			}
			if (((flags << 29) >> 31) != 0)
			{
				result = result | PeakOptions.Merged;
			}
			if (((flags << 28) >> 31) != 0)
			{
				result = result | PeakOptions.Exception;
			}
			if (((flags << 27) >> 31) != 0)
			{
				result = result | PeakOptions.Reference;
			}
			if (((flags << 26) >> 31) != 0)
			{
				result = result | PeakOptions.Modified;
			}
			if (((flags << 25) >> 31) != 0)
			{
				result = result | PeakOptions.LockPeak;
			}
			return result;
		}

		/// <summary>
		/// The native scan is borrowed: it belongs to the raw file (or averager) that handed it
		/// out, and clones share it, so only this wrapper's pointer is cleared and nothing is
		/// freed.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			m_pRawScan = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
