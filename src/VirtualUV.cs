/*
 * Wraps a native CVirtualUV device and records whether this wrapper created it. The internal
 * constructor marks the pointer as borrowed. The write methods cast the pointer to CVirtualData*
 * and call the shared virtual-data routines, which treats the UV device as a CVirtualData. Both
 * disposal paths go through DisposeNative, which frees the native object only when
 * virtualUvCreated is set.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ThermoFisher.Foundation.IO
{
	public partial class VirtualUV : IDisposable
	{
		private unsafe CVirtualUV* m_pVirtualUv;

		/// <summary>
		/// Decides whether DisposeNative destroys and frees the native object or only forgets it.
		/// </summary>
		private bool virtualUvCreated;

		public unsafe static implicit operator CVirtualUV*(VirtualUV virtualUv)
		{
			return virtualUv.m_pVirtualUv;
		}

		internal unsafe void CopyFrom(CVirtualUV* source)
		{
			Module1.CVirtualUV_Assign(m_pVirtualUv, source);
		}

		internal unsafe VirtualUV(CVirtualUV* source)
		{
			m_pVirtualUv = source;
			this.virtualUvCreated = false;
		}

		/// <summary>
		/// Destroys and frees the native object only if this wrapper created it; a borrowed one is
		/// left to its owner. The pointer is cleared either way, so a second call does nothing.
		/// </summary>
		private unsafe void DisposeNative()
		{
			CVirtualUV* pVirtualUv = this.m_pVirtualUv;
			if (pVirtualUv != null)
			{
				if (this.virtualUvCreated)
				{
					Module1.CVirtualUV_Destroy(pVirtualUv);
					Module1.delete((void*)pVirtualUv);
				}
				this.m_pVirtualUv = null;
			}
		}

		private void FinalizeNative()
		{
			DisposeNative();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WriteInstIDData(InstID instId)
		{
			CVirtualUV* pVirtualUv = this.m_pVirtualUv;
			// Both the managed InstID and its native pointer are checked. A nonzero native result
			// means success.
			if (pVirtualUv != null && instId != null && (void*)instId != null)
			{
				return Module1.CVirtualData_WriteInstID((CVirtualData*)pVirtualUv, instId) != 0;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WriteInstExpectedRunTime(double runtime)
		{
			CVirtualUV* pVirtualUv = this.m_pVirtualUv;
			if (pVirtualUv == null)
			{
				return false;
			}
			// Returns false with a null pointer. Otherwise it reports the native result as nonzero
			// or not.
			return Module1.CVirtualData_WriteExpectedRunTime((CVirtualData*)pVirtualUv, runtime) != 0;
		}

		public unsafe void InitializeScanIndex(int scanIndexPosition, XcaliburSpectrumPacketType packetType)
		{
			if (m_pVirtualUv != null)
			{
				// The managed packet type is turned into its native spectrum value. With a null
				// pointer the call does nothing.
				Module1.CVirtualUV_SetScanIndexPosition(m_pVirtualUv, scanIndexPosition, XcaliburCommon.GetSpectrumTypeValue(packetType));
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end up in DisposeNative, so disposing and finalizing release the
			// device in the same way.
			if (disposing)
			{
				DisposeNative();
			}
			else
			{
				FinalizeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
