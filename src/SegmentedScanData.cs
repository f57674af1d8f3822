/*
 * Holds a scan split into segments: per-segment peak counts and mass ranges, plus flat per-peak
 * arrays of position, intensity, scan number and flags that run through all segments in order. The
 * native constructor sizes the segment arrays, sums the segment sizes to size the peak arrays,
 * then has ImportPeaks decode the packed native peaks. SegmentCount and PositionCount must be set
 * before the arrays they size are written.
 */
namespace ThermoFisher.Foundation.IO
{
	using System;
	using System.Diagnostics.CodeAnalysis;

	[Serializable]
	public class SegmentedScanData : ICloneable
	{
		#region Fields
		int m_scan;
		int m_segmentCount;
		int[] m_segmentSizeArray;
		Range[] m_segmentRangeArray;
		int m_positionCount;
		double[] m_positionsArray;
		double[] m_intensitiesArray;
		double[] m_scanArray;
		PeakOptions[] m_flagsArray;
		#endregion Fields

		#region Constructors
		public SegmentedScanData(int scanNumber, int segments, int positions)
		{
			this.m_scan = scanNumber;
			this.SegmentCount = segments;
			this.PositionCount = positions;
		}

		public SegmentedScanData()
		{
			this.SegmentCount = 0;
			this.PositionCount = 0;
		}

		/// <summary>
		/// Reads every segment of a native scan: its size and mass range, then all peaks at once.
		/// ImportPeaks always fills from index 0, so the peaks of all segments are read as one
		/// run that starts at the peaks of segment 0; the native scan keeps them contiguous.
		/// </summary>
		unsafe internal SegmentedScanData(CRawScan* pRawScan, int scanNumber)
		{
			this.m_scan = scanNumber;
			int segments = Module1.CRawScan_GetNSegments(pRawScan);
			// Setting SegmentCount first allocates the size and range arrays that the loop writes
			// into.
			this.SegmentCount = segments;
			int positions = 0;
			for (int segment = 0; segment < segments; segment++)
			{
				int segmentSize = Module1.CRawScan_GetNPeaks(pRawScan, segment);
				m_segmentSizeArray[segment] = segmentSize;
				double lowMass = 0.0;
				double highMass = 0.0;
				Module1.CRawScan_GetSegmentMassRange(pRawScan, &lowMass, &highMass, segment);
				m_segmentRangeArray[segment] = new Range(lowMass, highMass);
				positions += segmentSize;
			}
			// For segments of 3 and 5 peaks, positions is 8: entries 0 to 2 belong to segment 0
			// and entries 3 to 7 to segment 1.
			this.PositionCount = positions;
			// With no peaks, GetPeaks is never called.
			if (positions > 0)
			{
				ImportPeaks(positions, Module1.CRawScan_GetPeaks(pRawScan, 0));
			}
		}
		#endregion Constructors

		#region Methods

		/// <summary>
		/// Has no bounds check: massListCount must not exceed PositionCount, and pPeakArray must
		/// point at that many consecutive native peaks.
		/// </summary>
		unsafe internal void ImportPeaks(int massListCount, _fi_data_peak *pPeakArray)
		{
			for (int index = 0; index < massListCount; index++)
			{
				// Viewed as doubles, each peak gives intensity at byte 0 and mass at byte 8; the
				// int at byte 20 goes to ScanArray and the option byte sits at byte 24. pPeaks is
				// recomputed on each pass because pPeakArray advances.
				double *pPeaks = (double *) pPeakArray;

				// Each peak holds intensity, mass, scan number and option bits
				m_positionsArray[index] = pPeaks[1];
				m_intensitiesArray[index] = pPeaks[0];
				m_scanArray[index] = *((int *) (((byte *) pPeakArray) + 20));
				sbyte temp = *((sbyte *) (pPeaks + 3));
				PeakOptions flags = PeakOptions.None;
				// Shifting the sign-extended byte left by 31 - n and then right by 31 isolates bit
				// n. Bits 0 to 6 map to Saturated, Fragmented, Merged, Exception, Reference,
				// Modified and LockPeak. For an option byte of 5, bits 0 and 2 are set, giving
				// Saturated | Merged.
				if ((temp << 31 >> 31) != 0)
				{
					flags = PeakOptions.Saturated;
				}
				if ((temp << 30 >> 31) != 0)
				{
					flags |= PeakOptions.Fragmented;
				}
				if ((temp << 29 >> 31) != 0)
				{
					flags |= PeakOptions.Merged;
				}
				if ((temp << 28 >> 31) != 0)
				{
					flags |= PeakOptions.Exception;
				}
				if ((temp << 27 >> 31) != 0)
				{
					flags |= PeakOptions.Reference;
				}
				if ((temp << 26 >> 31) != 0)
				{
					flags |= PeakOptions.Modified;
				}
				if ((temp << 25 >> 31) != 0)
				{
					flags |= PeakOptions.LockPeak;
				}

				m_flagsArray[index] = flags;
				// Pointer arithmetic on _fi_data_peak* advances by the size of one native peak.
				++pPeakArray;
			}
		}


		#endregion Methods

		#region ICloneable Members
		public virtual object Clone()
		{
			// The memberwise copy shares every array with the original, so changes made through
			// either object show in both.
			return this.MemberwiseClone();
		}
		#endregion


		#region Properties
		public int SegmentCount
		{
			get{ return m_segmentCount; }

			set
			{
				// Negative counts are ignored. Resizing keeps what fits and replaces the arrays;
				// PositionCount follows the same rule.
				if (value >= 0)
				{
					if (m_segmentSizeArray == null)
					{
						m_segmentSizeArray = new int[value];
					}
					else
					{
						Array.Resize(ref m_segmentSizeArray, value);
					}

					if (m_segmentRangeArray == null)
					{
						m_segmentRangeArray = new Range[value];
					}
					else
					{
						Array.Resize(ref m_segmentRangeArray, value);
					}
					m_segmentCount = value;
				}
			}
		}

		public int PositionCount
		{
			get{ return m_positionCount; }

			set
			{
				if (value >= 0)
				{
					if (m_positionsArray == null)
					{
						m_positionsArray = new double[value];
					}
					else
					{
						Array.Resize(ref m_positionsArray, value);
					}

					if (m_intensitiesArray == null)
					{
						m_intensitiesArray = new double[value];
					}
					else
					{
						Array.Resize(ref m_intensitiesArray, value);
					}

					if (m_flagsArray == null)
					{
						m_flagsArray = new PeakOptions[value];
					}
					else
					{
						Array.Resize(ref m_flagsArray, value);
					}

					if (null == m_scanArray)
					{
						m_scanArray = new double[value];
					}
					else
					{
						Array.Resize(ref m_scanArray, value);
					}
					m_positionCount = value;
				}
			}
		}

		/// <summary>
		/// Values of 0 or below are dropped.
		/// </summary>
		public int ScanNumber { get{ return m_scan; } set{ if (value > 0) { m_scan = value; } } }

		/// <summary>
		/// The array setters store the caller's array as is and leave SegmentCount and
		/// PositionCount unchanged, so counts and array lengths can disagree afterwards.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public int[] SegmentSizeArray { get{ return this.m_segmentSizeArray; } set{ this.m_segmentSizeArray = value; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public Range[] SegmentRangeArray { get{ return m_segmentRangeArray; } set{ this.m_segmentRangeArray = value; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] PositionsArray { get{ return m_positionsArray; } set{ this.m_positionsArray = value; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] IntensitiesArray { get{ return m_intensitiesArray; } set{ this.m_intensitiesArray = value; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] ScanArray { get{ return m_scanArray; } set{ this.m_scanArray = value; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public PeakOptions[] FlagsArray { get{ return m_flagsArray; } set{ this.m_flagsArray = value; } }

		#endregion Properties
	}
}
