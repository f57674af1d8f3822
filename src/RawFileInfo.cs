/*
 * Wraps a native CRawfileInfo object that this class owns. The public constructor allocates 112
 * bytes and constructs the native object in them. Clone builds a second native object and assigns
 * the source's contents to it, so each clone owns separate state. Properties and methods forward
 * to native getters and setters. When the pointer is null they skip the call and return false or
 * 0. Dispose(true) destroys the native object, frees its memory and clears the pointer. The
 * implicit conversion hands out the raw pointer, which is only valid until then.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ThermoFisher.Foundation.IO
{
	public class RawFileInfo : ICloneable, IDisposable
	{
		/// <summary>
		/// Null after Dispose(true), or when the allocation returned null. Most members test for
		/// this and then do nothing.
		/// </summary>
		private unsafe CRawfileInfo* m_pRawfileInfo;

		/// <summary>
		/// The native object is destroyed before its memory is released, because the destroy step
		/// still uses that memory.
		/// </summary>
		private unsafe void DisposeNative()
		{
			CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
			if (pRawfileInfo != null)
			{
				Module1.CRawfileInfo_Destroy(pRawfileInfo);
				Module1.delete((void*)pRawfileInfo);
			}
		}

		/// <summary>
		/// Same teardown as DisposeNative. It is reached from Dispose(false).
		/// </summary>
		private unsafe void FinalizeNative()
		{
			CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
			if (pRawfileInfo != null)
			{
				Module1.CRawfileInfo_Destroy(pRawfileInfo);
				Module1.delete((void*)pRawfileInfo);
			}
		}

		/// <summary>
		/// Gives out the owned pointer without copying it. A null RawFileInfo throws
		/// NullReferenceException here.
		/// </summary>
		public unsafe static implicit operator CRawfileInfo*(RawFileInfo rawFileInfo)
		{
			return rawFileInfo.m_pRawfileInfo;
		}

		/// <summary>
		/// Allocates and constructs in two steps. If construction throws, the catch frees the raw
		/// memory and rethrows. If allocation returned null, the wrapper keeps a null pointer and
		/// its members fall back to their defaults.
		/// </summary>
		public unsafe RawFileInfo()
		{
			CRawfileInfo* pMemory = (CRawfileInfo*)Module1.@new(112u);
			bool constructed = default(bool);
			CRawfileInfo* pRawfileInfo;
			try
			{
				if (pMemory != null)
				{
					pRawfileInfo = Module1.CRawfileInfo_Construct(pMemory);
					constructed = true;
				}
				else
				{
					pRawfileInfo = null;
					constructed = true;
				}
			}
			catch
			{
				if (!constructed)
				{
					Module1.delete((void*)pMemory);
				}
				throw;
			}
			m_pRawfileInfo = pRawfileInfo;
		}

		/// <summary>
		/// Makes a fresh native object and copies source into it. Clone relies on this, so
		/// disposing a clone never affects the original.
		/// </summary>
		internal unsafe RawFileInfo(CRawfileInfo* source)
		{
			m_pRawfileInfo = Module1.CRawfileInfo_Construct((CRawfileInfo*)Module1.@new(112u));
			Module1.CRawfileInfo_Assign(m_pRawfileInfo, source);
		}

		public virtual unsafe object Clone()
		{
			return new RawFileInfo(m_pRawfileInfo);
		}

		public unsafe bool HasExpMethod
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
				if (pRawfileInfo != null)
				{
					// Only a native result of exactly 1 counts as true.
					result = Module1.isInstrumentMethodEmbedded(pRawfileInfo) == 1;
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
				if (pRawfileInfo != null)
				{
					Module1.setInstrumentMethodEmbedded(pRawfileInfo, value ? 1 : 0);
				}
			}
		}

		public unsafe int NumberOfVirtualControllers
		{
			get
			{
				int result = 0;
				CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
				if (pRawfileInfo != null)
				{
					// Reads the same record count that GetNextAvailableControllerIndex returns.
					result = Module1.getNumInstRecords(pRawfileInfo);
				}
				return result;
			}
			set
			{
				CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
				if (pRawfileInfo != null)
				{
					Module1.setNumInstRecords(pRawfileInfo, value);
				}
			}
		}

		public unsafe bool InAcquisition
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
				if (pRawfileInfo != null)
				{
					result = Module1.isInAcquisition(pRawfileInfo) == 1;
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
				if (pRawfileInfo != null)
				{
					Module1.setInAcquisition(pRawfileInfo, value ? 1 : 0);
				}
			}
		}

		public unsafe long MSDataOffset
		{
			get
			{
				long result = 0L;
				CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
				if (pRawfileInfo != null)
				{
					result = Module1.CRawfileInfo_GetMSDataOffset(pRawfileInfo);
				}
				return result;
			}
			set
			{
				CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
				if (pRawfileInfo != null)
				{
					Module1.CRawfileInfo_SetMSDataOffset(pRawfileInfo, value);
				}
			}
		}

		/// <summary>
		/// Returns the current record count as the next index. With 3 records it returns 3.
		/// </summary>
		public unsafe int GetNextAvailableControllerIndex
		{
			get
			{
				int result = 0;
				CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
				if (pRawfileInfo != null)
				{
					result = Module1.getNumInstRecords(pRawfileInfo);
				}
				return result;
			}
		}

		/// <summary>
		/// The label is copied into an unmanaged UTF-16 buffer, which is freed right after the
		/// native call. The native side therefore has to keep its own copy.
		/// </summary>
		public unsafe void UserLabel(string label, int index)
		{
			if (m_pRawfileInfo != null)
			{
				IntPtr unmanagedLabel = Marshal.StringToHGlobalUni(label);
				char* ptrToLabel = (char*)unmanagedLabel.ToPointer();
				Module1.CRawfileInfo_SetUserLabel(m_pRawfileInfo, ptrToLabel, index);
				Marshal.FreeHGlobal(unmanagedLabel);
			}
		}

		public unsafe void VirtualControllerData(int index, VIRTUALCONTROLLERINFO virtualController)
		{
			CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
			// Both the managed reference and the native pointer it converts to are tested, so a
			// wrapper that holds no native controller is ignored.
			if (pRawfileInfo != null && virtualController != null && (void*)virtualController != null)
			{
				Module1.CRawfileInfo_SetController(pRawfileInfo, index, virtualController);
			}
		}

		public unsafe void AddControllerInfo(VIRTUALCONTROLLERINFO virtualController, int registeredControllerIndex)
		{
			CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
			// Same double null check as VirtualControllerData before the controller is added under
			// registeredControllerIndex.
			if (pRawfileInfo != null && virtualController != null && (void*)virtualController != null)
			{
				Module1.CRawfileInfo_AddController(pRawfileInfo, virtualController, registeredControllerIndex);
			}
		}

		public unsafe int NumberOfVirtualControllersOfType(XcaliburDetectorType detectorType)
		{
			int result = 0;
			CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
			if (pRawfileInfo != null)
			{
				// NoDevice (-1) is the value passed on when the detector type has no case below.
				VirtualDeviceType deviceType = VirtualDeviceType.NoDevice;
				// Maps each detector enum value to its device enum value. For example,
				// XStatusDevice becomes Status before the count is requested.
				switch (detectorType)
				{
				case XcaliburDetectorType.EMaldiTof:
					deviceType = VirtualDeviceType.EMaldiTOF;
					break;
				case XcaliburDetectorType.EMaldiFt:
					deviceType = VirtualDeviceType.EMaldiFT;
					break;
				case XcaliburDetectorType.EAnalog:
					deviceType = VirtualDeviceType.EAnalog;
					break;
				case XcaliburDetectorType.EUV:
					deviceType = VirtualDeviceType.EUV;
					break;
				case XcaliburDetectorType.PDA:
					deviceType = VirtualDeviceType.PDA;
					break;
				case XcaliburDetectorType.XStatusDevice:
					deviceType = VirtualDeviceType.Status;
					break;
				case XcaliburDetectorType.EMS:
					deviceType = VirtualDeviceType.EMS;
					break;
				case XcaliburDetectorType.EMsAnalog:
					deviceType = VirtualDeviceType.EMsAnalog;
					break;
				case XcaliburDetectorType.EGasChromDevice:
					deviceType = VirtualDeviceType.EGasChromDevice;
					break;
				case XcaliburDetectorType.EMax:
					deviceType = VirtualDeviceType.EMax;
					break;
				}
				result = Module1.getNumInstRecordsOfType(pRawfileInfo, deviceType);
			}
			return result;
		}

		public unsafe int ReMapViewOfFile()
		{
			int result = 0;
			CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
			if (pRawfileInfo != null)
			{
				result = Module1.CRawfileInfo_ReMapViewOfFile(pRawfileInfo);
			}
			return result;
		}

		public unsafe int OnSave(IntPtr handle)
		{
			int result = 0;
			if (m_pRawfileInfo != null)
			{
				result = Module1.CRawfileInfo_OnSave(m_pRawfileInfo, handle.ToPointer());
			}
			return result;
		}

		public unsafe int OnConvert(IntPtr voidPtr, uint offset, [MarshalAs(UnmanagedType.U1)] bool bReadFlag, int fileRevision)
		{
			int result = 0;
			CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
			if (pRawfileInfo != null)
			{
				// fileRevision is cut to 16 bits without a check, so 65537 arrives as 1. The read
				// flag is passed as 1 or 0.
				result = Module1.CRawfileInfo_OnConvert(pRawfileInfo, voidPtr.ToPointer(), offset, bReadFlag ? 1 : 0, unchecked((ushort)fileRevision));
			}
			return result;
		}

		public unsafe int OnCreate()
		{
			int result = 0;
			CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
			if (pRawfileInfo != null)
			{
				result = Module1.CRawfileInfo_OnCreate(pRawfileInfo);
			}
			return result;
		}

		/// <summary>
		/// Disposing is the only path that clears the pointer.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// When disposing is true, this releases the native object just as DisposeNative does:
			// it is torn down first and then its memory is freed. The pointer is cleared, so a
			// second Dispose does nothing.
			if (disposing)
			{
				CRawfileInfo* pRawfileInfo = m_pRawfileInfo;
				if (pRawfileInfo != null)
				{
					Module1.CRawfileInfo_Destroy(pRawfileInfo);
					Module1.delete((void*)pRawfileInfo);
					m_pRawfileInfo = null;
				}
			}
			else
			{
				FinalizeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// The native object is already released, so finalization is no longer needed.
			GC.SuppressFinalize(this);
		}
	}
}
