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
			CspecListAverager* ptr = (CspecListAverager*)Module1.@new((uint)sizeof(CspecListAverager));
			bool flag = false;
			CspecListAverager* result;
			try
			{
				if (ptr != null)
				{
					result = Module1.CspecListAverager_Construct(ptr);
				}
				else
				{
					result = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr);
				}
			}
			return result;
		}

		/// <summary>
		/// Builds an averager holding the average of the scans of the spec list.
		/// </summary>
		public unsafe SpecListAverager(SpecList specList) : this()
		{
			CspecList* pSpecList = specList.ToCspecList();
			Module1.CspecListAverager_AddScans(pSpecListAverager, Module1.GetIndex(pSpecList), Module1.GetSize(pSpecList), Module1.GetTraceCBType((CDataObj*)pSpecList), Module1.GetVirtualMS(pSpecList));
		}

		/// <summary>
		/// Copies the native state of this averager into a newly built one via CspecListAverager_Assign.
		/// </summary>
		public virtual unsafe object Clone()
		{
			SpecListAverager specListAverager = new SpecListAverager();
			Module1.CspecListAverager_Assign(specListAverager.pSpecListAverager, pSpecListAverager);
			return specListAverager;
		}

		/// <summary>
		/// Offset 28 holds the scan array and 32 its size; both are zeroed after delete so a repeat
		/// call does nothing.
		/// </summary>
		public unsafe void ClearScanArray()
		{
			CspecListAverager* ptr = pSpecListAverager;
			uint num = (uint)(*(int*)((nint)ptr + 28));
			if (num != 0)
			{
				Module1.delete(num);
				*(int*)((nint)ptr + 28) = 0;
				*(int*)((nint)ptr + 32) = 0;
			}
		}

		/// <summary>
		/// Offset 24 holds the averaged scan; zero there means no average yet, giving 0 segments.
		/// </summary>
		public unsafe int GetNumSegments()
		{
			uint num = (uint)(*(int*)((nint)pSpecListAverager + 24));
			int result;
			if (num != 0)
			{
				result = Module1.CRawScan_GetNSegments(num);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 when there is no averaged scan or it has no segments; nSegment is passed on
		/// unchecked.
		/// </summary>
		public unsafe int GetNumDataPoints(int nSegment)
		{
			uint num, num3;
			int result = 0;
			num3 = (uint)(*(int*)((nint)pSpecListAverager + 24));
			if (num3 != 0 && Module1.CRawScan_GetNSegments(num3) > 0)
			{
				num = (uint)(*(int*)((nint)pSpecListAverager + 24));
				int result2;
				if (num != 0)
				{
					result2 = Module1.CRawScan_GetNPeaks(num, nSegment);
				}
				else
				{
					result2 = 0;
				}
				result = result2;
			}
			return result;
		}

		/// <summary>
		/// Null when no average has been built.
		/// </summary>
		public unsafe RawScan GetAverageRawScan()
		{
			RawScan result = null;
			CRawScan* ptr = (CRawScan*)(*(int*)((nint)pSpecListAverager + 24));
			if (ptr != null)
			{
				result = new RawScan(ptr);
			}
			return result;
		}

		/// <summary>
		/// Each peak record is 26 bytes, read relative to byte 24: mass at 0, intensity 8,
		/// resolution 12, baseline 16, noise 20, charge 24, options 25. With no averaged scan an
		/// empty LabelData is returned.
		/// </summary>
		public unsafe LabelData GetAverageLabelData()
		{
			int num;
			LabelPeak* ptr;
			int num3;
			CRawScan* ptr2 = (CRawScan*)(*(int*)((nint)pSpecListAverager + 24));
			var val = new LabelData();
			if (ptr2 != null)
			{
				num3 = Module1.CRawScan_GetNLabelPeaks(ptr2);
				LabelPeak* pRawPeaks = Module1.CRawScan_GetLabelPeaks(ptr2);
				val.Length = num3;
				num = 0;
				if (num < num3)
				{
					ptr = (LabelPeak*)((nint)pRawPeaks + 24);
					do
					{
						val.SetBaseline(num, *(float*)((nint)ptr - 8));
						val.SetCharge(num, *(sbyte*)ptr);
						val.SetIntensity(num, *(float*)((nint)ptr - 16));
						val.SetMass(num, *(double*)((nint)ptr - 24));
						val.SetNoise(num, *(float*)((nint)ptr - 4));
						val.SetResolution(num, *(float*)((nint)ptr - 12));
						val.SetOptions(num, (LabelData.LabelOptions)(byte)(*(sbyte*)((nint)ptr + 1)));
						ptr = (LabelPeak*)((nint)ptr + 26);
					}
					while (++num < num3);
				}
			}
			return val;
		}

		/// <summary>
		/// Destroys and frees the native averager once, with its averaged scan and scan array;
		/// later calls find null and do nothing.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			CspecListAverager* ptr = pSpecListAverager;
			if (ptr != null)
			{
				Module1.CspecListAverager_Destroy(ptr);
				Module1.delete(ptr);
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
