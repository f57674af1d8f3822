using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
	public enum InstrumentType
	{
		None = -1,
		MassSpec,
		MassSpecAnalog,
		Analog,
		PDA,
		UV,
		Status
	}

	public enum OpenFlag
	{
		ReadOnly,
		ReadWrite,
		CreateUnique,
		Create
	}

	public partial class VIRawfile : IDisposable
	{
		private InstrumentType m_DeviceType;

		private VIDeviceStatus m_DeviceStatus;

		private bool m_bWrittenExpectedRunTime;

		private bool m_bWrittenInstID;

		private bool m_bWrittenStatusLogFormat;

		private int m_nStatusLogSizeInBytes;

		private bool m_makeNewFile;

		private unsafe CRawfile* m_pRawFile;

		private unsafe CVirtualData* m_pVirtualData;

		private unsafe CVirtualMS* m_pVirtualMS;

		private unsafe CVirtualUV* m_pVirtualUV;

		private unsafe CVirtualStatus* m_pVirtualStatus;

		/// <summary>
		/// Maps by member; None and any other unlisted value give -1.
		/// </summary>
		private VirtualDeviceType getDeviceType(InstrumentType type)
		{
			VirtualDeviceType result = (VirtualDeviceType)(-1);
			switch (type)
			{
			case InstrumentType.MassSpec:
				result = VirtualDeviceType.MassSpec;
				break;
			case InstrumentType.MassSpecAnalog:
				result = VirtualDeviceType.MassSpecAnalog;
				break;
			case InstrumentType.Analog:
				result = VirtualDeviceType.Analog;
				break;
			case InstrumentType.PDA:
				result = VirtualDeviceType.PDA;
				break;
			case InstrumentType.UV:
				result = VirtualDeviceType.UV;
				break;
			case InstrumentType.Status:
				result = VirtualDeviceType.Status;
				break;
			}
			return result;
		}

		/// <summary>
		/// Starts with no device type and every native pointer null until a file is opened.
		/// </summary>
		public unsafe VIRawfile()
		{
			this.m_DeviceType = InstrumentType.None;
			this.m_DeviceStatus = new VIDeviceStatus();
			this.m_pRawFile = null;
			this.m_pVirtualData = null;
			this.m_pVirtualMS = null;
			this.m_pVirtualUV = null;
			this.m_pVirtualStatus = null;
		}

		private void ReleaseOnDispose()
		{
			this.Close();
		}

		private void ReleaseOnFinalize()
		{
			this.Close();
		}

		/// <summary>
		/// Differs from AttachToRawFile only in passing true to OpenRawFile.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool CreateRawFile(string fileName, InstrumentType deviceType)
		{
			return this.OpenRawFile(fileName, deviceType, true);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AttachToRawFile(string fileName, InstrumentType deviceType)
		{
			return this.OpenRawFile(fileName, deviceType, false);
		}

		/// <summary>
		/// Write-once. Fails with no virtual data, before device setup, or on a second call. Status
		/// becomes Ready only after both this and WriteInstID succeed, in either order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WriteExpectedRunTime(double expectedRunTime)
		{
			CVirtualData* pVirtualData = this.m_pVirtualData;
			if (pVirtualData == null || !this.m_DeviceStatus.IsDeviceSetup || this.m_bWrittenExpectedRunTime)
			{
				return false;
			}
			// A zero result leaves the flag unset, so the write can be tried again.
			if (Module1.cjj(pVirtualData, expectedRunTime) == 0)
			{
				return false;
			}
			this.m_bWrittenExpectedRunTime = true;
			if (this.m_bWrittenInstID)
			{
				this.m_DeviceStatus.SetDeviceStatus(VirtualDeviceAcquireStatus.DeviceStatusReady);
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WriteInstID(InstID instid)
		{
			CVirtualData* pVirtualData = this.m_pVirtualData;
			if (pVirtualData == null || !this.m_DeviceStatus.IsDeviceSetup || this.m_bWrittenInstID)
			{
				return false;
			}
			if (Module1.cjk(pVirtualData, instid.op_Implicit()) == 0)
			{
				return false;
			}
			this.m_bWrittenInstID = true;
			if (this.m_bWrittenExpectedRunTime)
			{
				this.m_DeviceStatus.SetDeviceStatus(VirtualDeviceAcquireStatus.DeviceStatusReady);
			}
			return true;
		}

		/// <summary>
		/// Both branches call Close, so explicit disposal and finalization release the same way.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Close();
			}
			else
			{
				this.Close();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Keeps the finalizer from running again after Close has run.
			GC.SuppressFinalize(this);
		}
	}
}
