/*
 * Wraps a native CVirtualData that is borrowed from its owner, and copies its run header, device
 * descriptor and status-log header into new managed objects. A wrapper made with the parameterless
 * constructor holds a null pointer. Until it gets one, the getters return null, 0 or false.
 * Dispose only drops the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace ThermoFisher.Foundation.IO
{
	public partial class VirtualData : IDisposable
	{
		private unsafe CVirtualData* m_pVirtualData;

		public unsafe static implicit operator CVirtualData*(VirtualData virtualData)
		{
			return virtualData.m_pVirtualData;
		}

		public VirtualData()
		{
		}

		internal unsafe VirtualData(CVirtualData* source)
		{
			m_pVirtualData = source;
		}

		/// <summary>
		/// Assigns into the borrowed native object, so its owner also sees the new contents.
		/// </summary>
		internal unsafe void CopyFrom(CVirtualData* source)
		{
			Module1.CVirtualData_Assign(m_pVirtualData, source);
		}

		public unsafe RUNHEADERINFO GetRunHeader()
		{
			RUNHEADERINFO result = null;
			if (m_pVirtualData != null)
			{
				result = new RUNHEADERINFO();
				// Copied into a new RUNHEADERINFO, so later changes to the native data are not
				// reflected in it.
				result.FromRunHeaderInfo(Module1.getVirtualDataRunheader(m_pVirtualData));
			}
			return result;
		}

		public unsafe RunHeader RunHeaderObject()
		{
			RunHeader result = null;
			if (m_pVirtualData != null)
			{
				result = new RunHeader();
				// Built from the device descriptor, not from the run header that GetRunHeader
				// reads.
				result.CopyFrom(Module1.getVirtualDeviceDescriptor(m_pVirtualData));
			}
			return result;
		}

		public unsafe GenericDataHeader StatusLogHeader()
		{
			GenericDataHeader result = null;
			if (m_pVirtualData != null)
			{
				result = new GenericDataHeader();
				result.CopyFrom(Module1.getStatusLogHeader(m_pVirtualData));
			}
			return result;
		}

		public unsafe int GetErrorCount()
		{
			int result = 0;
			CVirtualData* pVirtualData = m_pVirtualData;
			if (pVirtualData != null)
			{
				result = Module1.numErrorLogRecords(pVirtualData);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WriteStatusLogHeader(GenericDataHeader genericDataHeader)
		{
			CVirtualData* pVirtualData = m_pVirtualData;
			// Both the managed reference and its converted native pointer must be non-null. A
			// nonzero native result means success.
			if (pVirtualData != null && genericDataHeader != null && (void*)genericDataHeader != null)
			{
				return Module1.CVirtualData_WriteStatusLogHeader(pVirtualData, genericDataHeader) != 0;
			}
			return false;
		}

		/// <summary>
		/// The native device is borrowed from the raw file that owns it, so only this wrapper's
		/// pointer is cleared and nothing is freed.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			m_pVirtualData = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
