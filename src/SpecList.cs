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
