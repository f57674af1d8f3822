using System;
using System.Globalization;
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
		/// Maps by member; None and any other unlisted value give NoDevice (-1).
		/// </summary>
		private VirtualDeviceType getDeviceType(InstrumentType type)
		{
			VirtualDeviceType result = VirtualDeviceType.NoDevice;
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
		/// Opens the file for writing, a new one (makeNewFile, overwriting any file of that name)
		/// or an existing one, and adds a device of the given type to it. Any file opened before is
		/// closed first. On success the device is in the setup state and nothing has been written
		/// to it yet; on failure every pointer stays null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool OpenRawFile(string fileName, InstrumentType deviceType, [MarshalAs(UnmanagedType.U1)] bool makeNewFile)
		{
			this.Close();
			this.m_makeNewFile = makeNewFile;
			this.m_DeviceType = deviceType;
			this.m_bWrittenExpectedRunTime = false;
			this.m_bWrittenInstID = false;
			this.m_bWrittenStatusLogFormat = false;
			this.m_nStatusLogSizeInBytes = 0;
			VirtualDeviceType virtualDeviceType = this.getDeviceType(deviceType);
			if (virtualDeviceType == VirtualDeviceType.NoDevice)
			{
				return false;
			}
			OpenFlag openFlag;
			if (makeNewFile)
			{
				openFlag = OpenFlag.Create;
			}
			else
			{
				openFlag = OpenFlag.ReadWrite;
			}
			// The name is passed as UTF-16 text and freed right after the call.
			IntPtr name = Marshal.StringToHGlobalUni(fileName);
			CRawfile* pRawFile = Module1.CRawfile_Open((char*)name.ToPointer(), (int)openFlag);
			Marshal.FreeHGlobal(name);
			if (pRawFile == null)
			{
				return false;
			}
			CVirtualData* pVirtualData = Module1.CRawfile_AddVirtualDevice(pRawFile, virtualDeviceType);
			if (pVirtualData == null)
			{
				Module1.deleteRawfile(pRawFile, 1u);
				return false;
			}
			this.m_pRawFile = pRawFile;
			this.m_pVirtualData = pVirtualData;
			// The device object serves as each of its base types at the same address, so the
			// typed pointer is the same device.
			switch (deviceType)
			{
			case InstrumentType.MassSpec:
				this.m_pVirtualMS = (CVirtualMS*)pVirtualData;
				break;
			case InstrumentType.MassSpecAnalog:
			case InstrumentType.Analog:
			case InstrumentType.PDA:
			case InstrumentType.UV:
				this.m_pVirtualUV = (CVirtualUV*)pVirtualData;
				break;
			case InstrumentType.Status:
				this.m_pVirtualStatus = (CVirtualStatus*)pVirtualData;
				break;
			}
			this.m_DeviceStatus.SetDeviceStatus(VirtualDeviceAcquireStatus.DeviceStatusSetup);
			return true;
		}

		/// <summary>
		/// Marks the device finished, commits and saves what was written, then deletes the native
		/// file object and clears every pointer. Does nothing when no file is open, so it may be
		/// called again (Dispose and the finalizer both call it).
		/// </summary>
		public unsafe void Close()
		{
			CRawfile* pRawFile = this.m_pRawFile;
			if (pRawFile != null)
			{
				this.m_DeviceStatus.SetDeviceStatus(VirtualDeviceAcquireStatus.DeviceStatusFinished);
				Module1.saveChanges((CBaseIO*)pRawFile);
				Module1.saveRawFile(pRawFile, 0);
				// The device objects belong to the file object and go with it.
				Module1.deleteRawfile(pRawFile, 1u);
			}
			this.m_pRawFile = null;
			this.m_pVirtualData = null;
			this.m_pVirtualMS = null;
			this.m_pVirtualUV = null;
			this.m_pVirtualStatus = null;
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
			if (Module1.CVirtualData_WriteExpectedRunTime(pVirtualData, expectedRunTime) == 0)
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
			if (Module1.CVirtualData_WriteInstID(pVirtualData, (CInstID*)instid) == 0)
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
		/// Data may be written once the device is ready; the first write starts the acquisition.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool StartAcquiring()
		{
			VirtualDeviceAcquireStatus status = this.m_DeviceStatus.DeviceStatus;
			if (status != VirtualDeviceAcquireStatus.DeviceStatusReady && status != VirtualDeviceAcquireStatus.DeviceStatusAcquiring)
			{
				return false;
			}
			this.m_DeviceStatus.SetDeviceStatus(VirtualDeviceAcquireStatus.DeviceStatusAcquiring);
			return true;
		}

		/// <summary>
		/// Writes one status record at the log's RT. The first call also writes the status-log format:
		/// one field per entry with its label and type, a string as long as this record's text with its
		/// terminating zero, a float or double with 2 decimals. Later records are packed to that format
		/// (longer texts are cut).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WriteStatusLog(StatusLog statusLog)
		{
			CVirtualData* pVirtualData = this.m_pVirtualData;
			if (pVirtualData == null || !this.StartAcquiring())
			{
				return false;
			}
			if (!this.m_bWrittenStatusLogFormat)
			{
				using (GenericDataHeader header = new GenericDataHeader())
				{
					header.Fields = statusLog.Length;
					for (int i = 0; i < statusLog.Length; i++)
					{
						GenericDataTypes type = statusLog.DataTypeArray[i];
						int lengthOrPrecision = 2;
						if (type == GenericDataTypes.STRING || type == GenericDataTypes.WSTRING)
						{
							lengthOrPrecision = Convert.ToString(statusLog.ValuesArray[i], CultureInfo.InvariantCulture).Length + 1;
						}
						header.ItemData(i, statusLog.LabelsArray[i], type, lengthOrPrecision);
					}
					if (Module1.CVirtualData_WriteStatusLogHeader(pVirtualData, header) == 0)
					{
						return false;
					}
					this.m_nStatusLogSizeInBytes = header.CalcBufferSize();
				}
				this.m_bWrittenStatusLogFormat = true;
			}
			CGenericDataHeader* format = Module1.getStatusLogHeader(pVirtualData);
			byte[] record = new byte[this.m_nStatusLogSizeInBytes + 1];
			fixed (byte* pRecord = record)
			{
				for (int i = 0; i < statusLog.Length && i < Module1.getNumberFields(format); i++)
				{
					CGenericDataItem* item = Module1.CGenericDataHeader_GetItem(format, i);
					byte* pField = pRecord + Module1.CGenericDataHeader_GetFieldOffset(format, i);
					object value = statusLog.ValuesArray[i];
					CultureInfo culture = CultureInfo.InvariantCulture;
					switch (Module1.getDataType(item))
					{
					case eGenericDataTypes.GDTYPE_CHAR:
					case eGenericDataTypes.GDTYPE_UCHAR:
						*pField = Convert.ToByte(value, culture);
						break;
					case eGenericDataTypes.GDTYPE_TRUEFALSE:
					case eGenericDataTypes.GDTYPE_YESNO:
					case eGenericDataTypes.GDTYPE_ONOFF:
						*pField = (byte)(Convert.ToBoolean(value, culture) ? 1 : 0);
						break;
					case eGenericDataTypes.GDTYPE_SHORT:
						*(short*)pField = Convert.ToInt16(value, culture);
						break;
					case eGenericDataTypes.GDTYPE_USHORT:
						*(ushort*)pField = Convert.ToUInt16(value, culture);
						break;
					case eGenericDataTypes.GDTYPE_LONG:
						*(int*)pField = Convert.ToInt32(value, culture);
						break;
					case eGenericDataTypes.GDTYPE_ULONG:
						*(uint*)pField = Convert.ToUInt32(value, culture);
						break;
					case eGenericDataTypes.GDTYPE_FLOAT:
						*(float*)pField = Convert.ToSingle(value, culture);
						break;
					case eGenericDataTypes.GDTYPE_DOUBLE:
						*(double*)pField = Convert.ToDouble(value, culture);
						break;
					case eGenericDataTypes.GDTYPE_STRING:
					case eGenericDataTypes.GDTYPE_WSTRING:
						string text = Convert.ToString(value, culture);
						bool wide = Module1.getDataType(item) == eGenericDataTypes.GDTYPE_WSTRING;
						for (int j = 0; j < text.Length && j < Module1.getDataPrecision(item) - 1; j++)
						{
							if (wide)
							{
								((char*)pField)[j] = text[j];
							}
							else
							{
								pField[j] = (byte)text[j];
							}
						}
						break;
					}
				}
				Module1.CVirtualData_WriteStatusLogRecord(pVirtualData, statusLog.RT, pRecord);
			}
			return true;
		}

		/// <summary>
		/// Appends one scan of values at startTime to a UV-type device: channel UV data on a UV
		/// device, analog data on the others.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WriteUVScanData(UVScanData uvScanData, double startTime)
		{
			XcaliburSpectrumPacketType packetType = XcaliburSpectrumPacketType.XMsAnalogData;
			if (this.m_DeviceType == InstrumentType.UV)
			{
				packetType = XcaliburSpectrumPacketType.XChannelUvData;
			}
			return this.WriteScanData(startTime, packetType, uvScanData.Data, uvScanData.DataSize, null, 0);
		}

		/// <summary>
		/// Appends one PDA scan at startTime: its values placed at wavelengths by its profile index packets.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WritePDAScanData(PDAScanData pdaScanData, double startTime)
		{
			tagASR_PROF_INDEX_DATA_PKT* index = pdaScanData.Get_ASR_PROF_INDEX_DATA_PKT();
			bool written = this.WriteScanData(startTime, XcaliburSpectrumPacketType.XPdaAsrProfileIndex, pdaScanData.Data, pdaScanData.DataSize, index, pdaScanData.ProfileIndexBlockSize);
			// The packet block is the caller's to free.
			Module1.delete((void*)index);
			return written;
		}

		/// <summary>
		/// Initializes the index of the scan after the device's last one, then writes its data.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool WriteScanData(double startTime, XcaliburSpectrumPacketType packetType, double[] data, int dataSize, tagASR_PROF_INDEX_DATA_PKT* index, int indexCount)
		{
			CVirtualUV* pVirtualUV = this.m_pVirtualUV;
			if (pVirtualUV == null || data == null || !this.StartAcquiring())
			{
				return false;
			}
			Module1.CVirtualUV_SetScanIndexPosition(pVirtualUV, Module1.getVirtualDataRunheader(this.m_pVirtualData)->LastSpectrum, XcaliburCommon.GetSpectrumTypeValue(packetType));
			fixed (double* pData = data)
			{
				return Module1.CVirtualUV_WriteScanData(pVirtualUV, startTime, pData, dataSize, index, indexCount) != 0;
			}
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
