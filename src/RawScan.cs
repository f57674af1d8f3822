/*
 * Wraps a native CRawScan that it does not own, and copies its contents into managed objects.
 * Peaks are read per segment as 32-byte records. Label peaks are read as 26-byte records and noise
 * packets as 12-byte records. Each record becomes a DATAPEAK, LABELPEAK or NOISEINFOPACKET, or for
 * simple scan data, entries in two flat arrays. The setters work the other way: they pack managed
 * records into a temporary native buffer with the same stride, pass it in and free it afterwards.
 * Clone wraps the same pointer, so every clone and CopyFrom share one native scan.
 */
using System;
using System.Runtime.InteropServices;

namespace ThermoFisher.Foundation.IO
{
	public partial class RawScan : ICloneable, IDisposable
	{
		/// <summary>
		/// Borrowed pointer. Dispose clears it without freeing anything.
		/// </summary>
		private unsafe CRawScan* m_pRawScan;

		public unsafe static implicit operator CRawScan*(RawScan rawScan)
		{
			return rawScan.m_pRawScan;
		}

		/// <summary>
		/// Overwrites the shared native scan in place, so every wrapper around it sees the new
		/// contents.
		/// </summary>
		internal unsafe void CopyFrom(CRawScan* source)
		{
			Module1.CRawScan_Assign(m_pRawScan, source);
		}

		internal unsafe RawScan(CRawScan* source)
		{
			m_pRawScan = source;
		}

		/// <summary>
		/// Shares the pointer instead of copying the scan, so changes made through the clone also
		/// apply to this object.
		/// </summary>
		public virtual unsafe object Clone()
		{
			return new RawScan(m_pRawScan);
		}

		public unsafe ScanIndex GetScanIndex()
		{
			ScanIndex scanIndex = new ScanIndex();
			// The native index is copied into a new managed ScanIndex.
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
		/// Reads segment 0 only. A count of 0 gives an empty array, and the peak pointer is never
		/// dereferenced.
		/// </summary>
		public unsafe DATAPEAK[] GetReadings()
		{
			int count = Module1.CRawScan_GetNPeaks(m_pRawScan, 0);
			DATAPEAK[] readings = new DATAPEAK[count];
			_fi_data_peak* peaks = Module1.CRawScan_GetPeaks(m_pRawScan, 0);
			int index = 0;
			if (0 < count)
			{
				_fi_data_peak* peak = peaks;
				while (true)
				{
					readings[index] = new DATAPEAK();
					readings[index].CopyFrom(peak);
					index++;
					// Native peak records are 32 bytes apart.
					peak = (_fi_data_peak*)((nint)peak + 32);
					if (index >= count)
					{
						break;
					}
				}
			}
			return readings;
		}

		/// <summary>
		/// Same walk as GetReadings(), but for the given segment.
		/// </summary>
		public unsafe DATAPEAK[] GetReadings(int segment)
		{
			int count = Module1.CRawScan_GetNPeaks(m_pRawScan, segment);
			DATAPEAK[] readings = new DATAPEAK[count];
			_fi_data_peak* peaks = Module1.CRawScan_GetPeaks(m_pRawScan, segment);
			int index = 0;
			if (0 < count)
			{
				_fi_data_peak* peak = peaks;
				while (true)
				{
					readings[index] = new DATAPEAK();
					readings[index].CopyFrom(peak);
					index++;
					peak = (_fi_data_peak*)((nint)peak + 32);
					if (index >= count)
					{
						break;
					}
				}
			}
			return readings;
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
		/// Makes two passes over the segments. The first stores each segment's peak count and sums
		/// them to size the arrays. The second copies each peak. With segments of 3 and 2 peaks,
		/// both arrays get length 5 and segment 1 starts at index 3. A segment whose peak pointer
		/// is null is skipped without moving the index, which leaves zeros at the end of the
		/// arrays.
		/// </summary>
		public unsafe Tuple<double[], double[]> GetSimpleScanData()
		{
			int segmentCount = Module1.CRawScan_GetNSegments(m_pRawScan);
			int totalPeaks = 0;
			int[] peakCounts = new int[segmentCount - 1 + 1];
			int segment = 0;
			if (0 < segmentCount)
			{
				do
				{
					int peakCount = Module1.CRawScan_GetNPeaks(m_pRawScan, segment);
					peakCounts[segment] = peakCount;
					totalPeaks = peakCount + totalPeaks;
					segment++;
				}
				while (segment < segmentCount);
			}
			double[] positions = new double[totalPeaks];
			double[] intensities = new double[totalPeaks];
			int index = 0;
			segment = 0;
			if (0 < segmentCount)
			{
				do
				{
					_fi_data_peak* peak = Module1.CRawScan_GetPeaks(m_pRawScan, segment);
					if (peak != null)
					{
						_fi_data_peak* end = (_fi_data_peak*)((nint)peak + peakCounts[segment] * 32);
						if (peak < end)
						{
							do
							{
								// The position comes from byte 8 of each record and the intensity
								// from byte 0.
								positions[index] = *(double*)((nint)peak + 8);
								intensities[index] = *(double*)peak;
								index++;
								peak = (_fi_data_peak*)((nint)peak + 32);
							}
							while (peak < end);
						}
					}
					segment++;
				}
				while (segment < segmentCount);
			}
			return Tuple.Create(positions, intensities);
		}

		public unsafe LABELPEAK[] GetLabelPeaks()
		{
			int count = Module1.CRawScan_GetNLabelPeaks(m_pRawScan);
			LABELPEAK[] labels = new LABELPEAK[count];
			LabelPeak* labelPeaks = Module1.CRawScan_GetLabelPeaks(m_pRawScan);
			int index = 0;
			if (0 < count)
			{
				LabelPeak* label = labelPeaks;
				while (true)
				{
					labels[index] = new LABELPEAK();
					labels[index].CopyFrom(label);
					index++;
					// 26 bytes is the LabelPeak size that LABELPEAK.CopyFrom reads.
					label = (LabelPeak*)((nint)label + 26);
					if (index >= count)
					{
						break;
					}
				}
			}
			return labels;
		}

		/// <summary>
		/// Returns null when the native scan has no label array. Otherwise it hands the count and
		/// the native pointer to LabelData.
		/// </summary>
		public unsafe LabelData GetLabelData()
		{
			int count = Module1.CRawScan_GetNLabelPeaks(m_pRawScan);
			LabelPeak* labelPeaks = Module1.CRawScan_GetLabelPeaks(m_pRawScan);
			if (labelPeaks == null)
			{
				return null;
			}
			return new LabelData(count, labelPeaks);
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
			int count = Module1.CRawScan_GetNNoisePackets(m_pRawScan);
			NOISEINFOPACKET[] packets = new NOISEINFOPACKET[count];
			NoiseInfoPacket* noiseInfoPacket = Module1.CRawScan_GetNoisePackets(m_pRawScan);
			int index = 0;
			if (0 < count)
			{
				NoiseInfoPacket* packet = noiseInfoPacket;
				while (true)
				{
					packets[index] = new NOISEINFOPACKET();
					packets[index].CopyFrom(packet);
					index++;
					// 12 bytes is the NoiseInfoPacket size that NOISEINFOPACKET.CopyFrom reads.
					packet = (NoiseInfoPacket*)((nint)packet + 12);
					if (index >= count)
					{
						break;
					}
				}
			}
			return packets;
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
				uint count = (uint)labels.Length;
				// 165191049 × 26 = 4294967274 still fits in a uint. Any larger count is capped at
				// uint.MaxValue instead of wrapping around to a small size.
				uint byteCount = ((count <= 165191049) ? (count * 26) : uint.MaxValue);
				LabelPeak* buffer = (LabelPeak*)Module1.@new(byteCount);
				int index = 0;
				if (0 < labels.Length)
				{
					LabelPeak* current = buffer;
					while (true)
					{
						// A null array or a null element throws NullReferenceException here or at
						// Length.
						labels[index].CopyTo(current);
						index++;
						current = (LabelPeak*)((nint)current + 26);
						if (index >= labels.Length)
						{
							break;
						}
					}
				}
				bool result = Module1.CRawScan_SetLabelPeaks(m_pRawScan, buffer, labels.Length);
				Module1.delete((void*)buffer);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetNoiseInfoPackets(NOISEINFOPACKET[] packets)
		{
			unchecked
			{
				uint count = (uint)packets.Length;
				// 357913941 × 12 = 4294967292 is the largest multiple that fits. Larger counts are
				// capped at uint.MaxValue.
				uint byteCount = ((count <= 357913941) ? (count * 12) : uint.MaxValue);
				NoiseInfoPacket* buffer = (NoiseInfoPacket*)Module1.@new(byteCount);
				int index = 0;
				if (0 < packets.Length)
				{
					NoiseInfoPacket* current = buffer;
					while (true)
					{
						packets[index].CopyTo(current);
						index++;
						current = (NoiseInfoPacket*)((nint)current + 12);
						if (index >= packets.Length)
						{
							break;
						}
					}
				}
				// As in SetLabelPeaks, the temporary buffer is freed once the native call has read it.
				bool result = Module1.CRawScan_SetNoisePackets(m_pRawScan, buffer, packets.Length);
				Module1.delete((void*)buffer);
				return result;
			}
		}

		/// <summary>
		/// Builds a temporary native scan event with the same allocate-then-construct guard as
		/// RawFileInfo's constructor. It fills the event from scanEvent and writes this scan
		/// through its own virtual MS device, then destroys the event.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WriteInstData(ScanEvent scanEvent)
		{
			bool result = false;
			CScanEvent* nativeEvent;
			if (m_pRawScan != null && scanEvent != null)
			{
				CScanEvent* memory = (CScanEvent*)Module1.@new(260u);
				bool constructed = default(bool);
				try
				{
					if (memory != null)
					{
						nativeEvent = Module1.CScanEvent_Construct(memory);
						constructed = true;
					}
					else
					{
						nativeEvent = null;
						constructed = true;
					}
				}
				catch
				{
					if (!constructed)
					{
						Module1.delete((void*)memory);
					}
					throw;
				}
				scanEvent.ToCScanEvent(nativeEvent);
				// Only a positive native result counts as success.
				result = Module1.CVirtualMS_WriteScan(Module1.CRawScan_GetVirtualMS(m_pRawScan), m_pRawScan, nativeEvent) > 0;
				if (nativeEvent != null)
				{
					Module1.CScanEvent_Destroy(nativeEvent);
					Module1.delete((void*)nativeEvent);
				}
			}
			return result;
		}

		/// <summary>
		/// Subtracts inScan from this scan in place and returns this. If either pointer is null it
		/// returns null and changes nothing. A null inScan throws NullReferenceException.
		/// </summary>
		public unsafe RawScan op_SubtractionAssignment(RawScan inScan)
		{
			RawScan result = null;
			CRawScan* pThisScan = m_pRawScan;
			if (pThisScan != null)
			{
				CRawScan* pRawScan = inScan.m_pRawScan;
				if (pRawScan != null)
				{
					Module1.CRawScan_Subtract(pThisScan, pRawScan);
					result = this;
				}
			}
			return result;
		}

		/// <summary>
		/// Same in-place subtraction without a return value. Every wrapper that shares the native
		/// scan sees the change.
		/// </summary>
		public unsafe void Subtract(RawScan inScan)
		{
			CRawScan* pThisScan = m_pRawScan;
			if (pThisScan != null)
			{
				CRawScan* pRawScan = inScan.m_pRawScan;
				if (pRawScan != null)
				{
					Module1.CRawScan_Subtract(pThisScan, pRawScan);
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
		/// Reads the flag byte at offset 24 of a 32-byte peak. Each test shifts one bit into the
		/// sign position and back, which gives -1 or 0. Bits 0 to 6 map to Saturated through
		/// LockPeak, and bit 7 is ignored. For example, flags 0x05 gives Saturated | Merged.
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
