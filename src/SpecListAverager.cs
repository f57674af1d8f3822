/*
 * Wraps one native averager that builds an averaged scan from the scans of a spec list. The
 * SpecList constructor first chains to the parameterless one for an empty averager, then passes it
 * the list's index, size, trace type and MS device. The getters read the averaged scan pointer
 * kept at offset 24 of the native object. While that pointer is zero they give 0 counts, a null
 * scan or empty label data.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using Microsoft.VisualC;
using Microsoft.Win32.SafeHandles;
namespace ThermoFisher.Foundation.IO
{
	public partial class SpecListAverager : ICloneable, IDisposable
	{
		private unsafe CspecListAverager* pSpecListAverager;

		/// <summary>
		/// Allocates and constructs an empty native averager (no averaged scan yet).
		/// </summary>
		public unsafe SpecListAverager()
		{
			pSpecListAverager = NewCspecListAverager();
		}

		/// <summary>
		/// Allocates and constructs an empty native averager; the raw block is freed only if the
		/// construction throws.
		/// </summary>
		internal static unsafe CspecListAverager* NewCspecListAverager()
		{
			CspecListAverager* pNativeMemoryRequested = (CspecListAverager*)Module1.@new((uint)sizeof(CspecListAverager));
			bool constructed = false;
			CspecListAverager* result;
			try
			{
				if (pNativeMemoryRequested != null)
				{
					result = Module1.CspecListAverager_Construct(pNativeMemoryRequested);
				}
				else
				{
					// A failed allocation gives null and leaves nothing to free.
					result = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(pNativeMemoryRequested);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds an averager holding the average of the scans of the spec list.
		/// </summary>
		public unsafe SpecListAverager(SpecList specList) : this()
		{
			// Reads the list's native pointer, which the list's Dispose sets to null, so the list
			// must not yet be disposed here.
			CspecList* pSpecList = specList.ToCspecList();
			Module1.CspecListAverager_AddScans(pSpecListAverager, Module1.GetIndex(pSpecList), Module1.GetSize(pSpecList), Module1.GetTraceCBType((CDataObj*)pSpecList), Module1.GetVirtualMS(pSpecList));
		}

		/// <summary>
		/// Copies the native state of this averager into a newly built one via CspecListAverager_Assign.
		/// </summary>
		public virtual unsafe object Clone()
		{
			// The clone gets its own native averager block, so disposing either object frees only
			// that object's block.
			SpecListAverager specListAverager = new SpecListAverager();
			Module1.CspecListAverager_Assign(specListAverager.pSpecListAverager, pSpecListAverager);
			return specListAverager;
		}

		public unsafe void ClearScanArray()
		{
			CspecListAverager* pAverager = pSpecListAverager;
			// The scan array pointer is kept as a 32-bit word at offset 28. After the delete, both
			// that word and the word at 32 are zeroed, so a repeated call finds zero and frees
			// nothing.
			uint scanArray = (uint)(*(int*)((nint)pAverager + 28));
			if (scanArray != 0)
			{
				Module1.delete(scanArray);
				*(int*)((nint)pAverager + 28) = 0;
				*(int*)((nint)pAverager + 32) = 0;
			}
		}

		public unsafe int GetNumSegments()
		{
			uint averagedScan = (uint)(*(int*)((nint)pSpecListAverager + 24));
			int result;
			if (averagedScan != 0)
			{
				result = Module1.CRawScan_GetNSegments(averagedScan);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetNumDataPoints(int nSegment)
		{
			uint scanForPeaks, averagedScan;
			int result = 0;
			averagedScan = (uint)(*(int*)((nint)pSpecListAverager + 24));
			// Gives 0 unless there is an averaged scan with at least one segment. nSegment itself
			// is passed on without a range check.
			if (averagedScan != 0 && Module1.CRawScan_GetNSegments(averagedScan) > 0)
			{
				scanForPeaks = (uint)(*(int*)((nint)pSpecListAverager + 24));
				if (scanForPeaks != 0)
				{
					result = Module1.CRawScan_GetNPeaks(scanForPeaks, nSegment);
				}
				else
				{
					result = 0;
				}
			}
			return result;
		}

		public unsafe RawScan GetAverageRawScan()
		{
			RawScan result = null;
			// Returns null until scans have been averaged; otherwise it returns a RawScan over the
			// averager's own scan.
			CRawScan* pAverageScan = (CRawScan*)(*(int*)((nint)pSpecListAverager + 24));
			if (pAverageScan != null)
			{
				result = new RawScan(pAverageScan);
			}
			return result;
		}

		public unsafe LabelData GetAverageLabelData()
		{
			int peakIndex;
			LabelPeak* pCharge;
			int peakCount;
			CRawScan* pAverageScan = (CRawScan*)(*(int*)((nint)pSpecListAverager + 24));
			var labelData = new LabelData();
			if (pAverageScan != null)
			{
				peakCount = Module1.CRawScan_GetNLabelPeaks(pAverageScan);
				LabelPeak* pRawPeaks = Module1.CRawScan_GetLabelPeaks(pAverageScan);
				labelData.Length = peakCount;
				peakIndex = 0;
				if (peakIndex < peakCount)
				{
					// Each label peak is 26 bytes, and pCharge points at its charge byte, 24 bytes
					// in. The other fields are read at offsets from it: mass at -24, intensity at
					// -16, resolution at -12, baseline at -8, noise at -4 and options at +1. For
					// index 1, the charge byte is at pRawPeaks + 24 + 26 = 50.
					pCharge = (LabelPeak*)((nint)pRawPeaks + 24);
					do
					{
						labelData.SetBaseline(peakIndex, *(float*)((nint)pCharge - 8));
						labelData.SetCharge(peakIndex, *(sbyte*)pCharge);
						labelData.SetIntensity(peakIndex, *(float*)((nint)pCharge - 16));
						labelData.SetMass(peakIndex, *(double*)((nint)pCharge - 24));
						labelData.SetNoise(peakIndex, *(float*)((nint)pCharge - 4));
						labelData.SetResolution(peakIndex, *(float*)((nint)pCharge - 12));
						// The options byte is read as signed and then cast to byte, which keeps
						// its bit pattern for values above 127.
						labelData.SetOptions(peakIndex, (LabelData.LabelOptions)(byte)(*(sbyte*)((nint)pCharge + 1)));
						pCharge = (LabelPeak*)((nint)pCharge + 26);
					}
					while (++peakIndex < peakCount);
				}
			}
			return labelData;
		}

		/// <summary>
		/// Destroys and frees the native averager once, with its averaged scan and scan array;
		/// later calls find null and do nothing.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Takes the same path whether or not disposing is true.
			CspecListAverager* pAverager = pSpecListAverager;
			if (pAverager != null)
			{
				Module1.CspecListAverager_Destroy(pAverager);
				Module1.delete(pAverager);
				pSpecListAverager = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
