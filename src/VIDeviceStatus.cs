using System.Runtime.InteropServices;

namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// Acquisition state of the device that a VIRawfile writes. It starts as DeviceStatusNew,
	/// becomes DeviceStatusSetup once a file is opened and the device added, and DeviceStatusReady
	/// once both the instrument ID and the expected run time are written, DeviceStatusAcquiring once
	/// data is written and DeviceStatusFinished when the file is closed.
	/// </summary>
	public class VIDeviceStatus
	{
		private VirtualDeviceAcquireStatus m_DeviceStatus;

		public VIDeviceStatus()
		{
			m_DeviceStatus = VirtualDeviceAcquireStatus.DeviceStatusNew;
		}

		public VirtualDeviceAcquireStatus DeviceStatus
		{
			get
			{
				return m_DeviceStatus;
			}
		}

		public void SetDeviceStatus(VirtualDeviceAcquireStatus status)
		{
			m_DeviceStatus = status;
		}

		/// <summary>
		/// True while the device is in the setup state, the only state in which the instrument ID
		/// and the expected run time may be written.
		/// </summary>
		public bool IsDeviceSetup
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_DeviceStatus == VirtualDeviceAcquireStatus.DeviceStatusSetup;
			}
		}
	}
}
