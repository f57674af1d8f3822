using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using Microsoft.VisualC;
namespace ThermoFisher.Foundation.IO
{
	public partial class SpecList : ICloneable, IDisposable
	{
		/// <summary>
		/// Native list owned by this wrapper; ToCspecList returns it without transferring
		/// ownership.
		/// </summary>
		private unsafe CspecList* pSpecList;

		private bool scansetstatus;

		/// <summary>
		/// Collects the scans from requestedStartScan to requestedEndScan of the file's current
		/// device that pass the filter. The filter is copied into a new native filter that the
		/// native list takes over (its master filter, freed with the list). ScanSetStatus tells
		/// whether the native list was built.
		/// </summary>
		private unsafe SpecList(RawFile rawfile, int requestedStartScan, int requestedEndScan, ScanFilter filter, [MarshalAs(UnmanagedType.U1)] bool average, [MarshalAs(UnmanagedType.U1)] bool forceAllToSameType, [MarshalAs(UnmanagedType.U1)] bool includeReference, [MarshalAs(UnmanagedType.U1)] bool validateSegmentMassRanges)
		{
			pSpecList = NewCspecList();
			CFilter* masterFilter = Module1.CFilter_Construct((CFilter*)Module1.@new(456u));
			filter.ToCFilter(masterFilter);
			scansetstatus = Module1.CspecList_Build(pSpecList, rawfile.m_pRawfile, requestedStartScan, requestedEndScan, masterFilter, average ? 1 : 0, forceAllToSameType ? 1 : 0, includeReference ? 1 : 0, validateSegmentMassRanges ? 1 : 0) != 0;
		}

		/// <summary>
		/// Allocates and constructs an empty native list; the raw block is freed only if the
		/// construction throws.
		/// </summary>
		private static unsafe CspecList* NewCspecList()
		{
			CspecList* pNativeMemoryRequested = (CspecList*)Module1.@new((uint)sizeof(CspecList));
			bool constructed = false;
			CspecList* result;
			try
			{
				if (pNativeMemoryRequested != null)
				{
					result = Module1.CspecList_Construct(pNativeMemoryRequested);
				}
				else
				{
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
		/// Copies the native list (scan index, master filter, file and flags) into a new one.
		/// </summary>
		public virtual unsafe object Clone()
		{
			SpecList specList = (SpecList)MemberwiseClone();
			specList.pSpecList = NewCspecList();
			Module1.CspecList_Assign(specList.pSpecList, pSpecList);
			return specList;
		}

		/// <summary>
		/// Destroys and frees the native list once; later calls find null and do nothing.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			CspecList* pList = pSpecList;
			if (pList != null)
			{
				Module1.CspecList_Destroy(pList);
				Module1.delete(pList);
				pSpecList = null;
			}
		}

		internal unsafe CspecList* ToCspecList()
		{
			return pSpecList;
		}

		public bool ScanSetStatus
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return scansetstatus;
			}
		}

		/// <summary>
		/// Both overloads build a new list each call; the shorter one always validates segment mass
		/// ranges.
		/// </summary>
		public static SpecList FromSpecList(RawFile rawfile, int requestedStartScan, int requestedEndScan, ScanFilter filter, [MarshalAs(UnmanagedType.U1)] bool average, [MarshalAs(UnmanagedType.U1)] bool forceAllToSameType, [MarshalAs(UnmanagedType.U1)] bool includeReference, [MarshalAs(UnmanagedType.U1)] bool validateSegmentMassRanges)
		{
			return new SpecList(rawfile, requestedStartScan, requestedEndScan, filter, average, forceAllToSameType, includeReference, validateSegmentMassRanges);
		}

		public static SpecList FromSpecList(RawFile rawfile, int requestedStartScan, int requestedEndScan, ScanFilter filter, [MarshalAs(UnmanagedType.U1)] bool average, [MarshalAs(UnmanagedType.U1)] bool forceAllToSameType, [MarshalAs(UnmanagedType.U1)] bool includeReference)
		{
			return new SpecList(rawfile, requestedStartScan, requestedEndScan, filter, average, forceAllToSameType, includeReference, true);
		}

		/// <summary>
		/// Reads the scan count straight from offset 44 of the native list, so it depends on that
		/// layout.
		/// </summary>
		public unsafe int ScansRead
		{
			get
			{
				return *(int*)((nint)pSpecList + 44);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
