using Microsoft.VisualC;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ThermoFisher.Foundation.IO;

namespace ThermoFisher.Foundation.IO
{
	public partial class VIRTUALCONTROLLERINFO : ICloneable, IDisposable
	{
		/// <summary>
		/// Points to native memory laid out as device type int at 0, index int at 4 and offset long
		/// at 8; nothing here checks it for null.
		/// </summary>
		private unsafe VirtualControllerInfo* m_pVirtualControllerInfo;

		private unsafe void ReleaseOnDispose()
		{
			Module1.delete(m_pVirtualControllerInfo);
		}

		private unsafe void ReleaseOnFinalize()
		{
			Module1.delete(m_pVirtualControllerInfo);
		}

		public static unsafe implicit operator VirtualControllerInfo*(VIRTUALCONTROLLERINFO virtualControllerInfo)
		{
			return virtualControllerInfo.m_pVirtualControllerInfo;
		}

		/// <summary>
		/// Allocates a 16-byte record of its own, owned by this instance: no device (type -1),
		/// index 0, offset 0.
		/// </summary>
		public unsafe VIRTUALCONTROLLERINFO()
		{
			m_pVirtualControllerInfo = (VirtualControllerInfo*)Module1.@new(16u);
			*(int*)m_pVirtualControllerInfo = -1;
			*(int*)((byte*)m_pVirtualControllerInfo + 4) = 0;
			*(long*)((byte*)m_pVirtualControllerInfo + 8) = 0L;
		}

		/// <summary>
		/// Allocates a record of its own and copies the 16 bytes of the source into it, so the
		/// source stays owned by the caller.
		/// </summary>
		internal unsafe VIRTUALCONTROLLERINFO(VirtualControllerInfo* source)
		{
			m_pVirtualControllerInfo = (VirtualControllerInfo*)Module1.@new(16u);
			*(int*)m_pVirtualControllerInfo = *(int*)source;
			*(int*)((byte*)m_pVirtualControllerInfo + 4) = *(int*)((byte*)source + 4);
			*(long*)((byte*)m_pVirtualControllerInfo + 8) = *(long*)((byte*)source + 8);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches delete the same pointer. Dispose clears it afterwards, so a second
			// Dispose deletes nothing.
			if (disposing)
			{
				Module1.delete(m_pVirtualControllerInfo);
				m_pVirtualControllerInfo = null;
			}
			else
			{
				ReleaseOnFinalize();
			}
		}

		public virtual unsafe object Clone()
		{
			// The pointer constructor copies the record, so the clone has a block of its own.
			return new VIRTUALCONTROLLERINFO(m_pVirtualControllerInfo);
		}

		public unsafe void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe XcaliburDetectorType EnumVirtualDeviceType
		{
			get
			{
				// The stored value is the enum value minus one, so adding one moves native -1 to
				// case 0 (XNoDevice); any value outside -1..6 also reads as XNoDevice.
				switch (*(int*)m_pVirtualControllerInfo + 1)
				{
				case 0:
					return XcaliburDetectorType.XNoDevice;
				case 1:
					return XcaliburDetectorType.XmsDevice;
				case 2:
					return XcaliburDetectorType.XmsAnalogDevice;
				case 3:
					return XcaliburDetectorType.XAnalogDevice;
				case 4:
					return XcaliburDetectorType.XpdaDevice;
				case 5:
					return XcaliburDetectorType.XuvDevice;
				case 6:
					return XcaliburDetectorType.XStatusDevice;
				case 7:
					return XcaliburDetectorType.XEndDevice;
				}
				return XcaliburDetectorType.XNoDevice;
			}
			set
			{
				// Writes value minus one; anything outside the eight known device types is stored
				// as -1, which reads back as XNoDevice.
				switch ((int)value + 1)
				{
				case 0:
					*(int*)m_pVirtualControllerInfo = -1;
					break;
				case 1:
					*(int*)m_pVirtualControllerInfo = 0;
					break;
				case 2:
					*(int*)m_pVirtualControllerInfo = 1;
					break;
				case 3:
					*(int*)m_pVirtualControllerInfo = 2;
					break;
				case 4:
					*(int*)m_pVirtualControllerInfo = 3;
					break;
				case 5:
					*(int*)m_pVirtualControllerInfo = 4;
					break;
				case 6:
					*(int*)m_pVirtualControllerInfo = 5;
					break;
				case 7:
					*(int*)m_pVirtualControllerInfo = 6;
					break;
				default:
					*(int*)m_pVirtualControllerInfo = -1;
					break;
				}
			}
		}

		public unsafe int VirtualDeviceIndex
		{
			get
			{
				return *(int*)((byte*)m_pVirtualControllerInfo + 4);
			}
			set
			{
				*(int*)((byte*)m_pVirtualControllerInfo + 4) = value;
			}
		}

		public unsafe long Offset
		{
			get
			{
				return *(long*)((byte*)m_pVirtualControllerInfo + 8);
			}
			set
			{
				*(long*)((byte*)m_pVirtualControllerInfo + 8) = value;
			}
		}
	}
}
