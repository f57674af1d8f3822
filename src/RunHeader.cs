using System;
using System.Runtime.InteropServices;

namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// A device's run-header object (its descriptor), comparable to the C++ class CRunHeader.
	/// Each instance owns a native copy, made by CopyFrom, so the device it came from is not
	/// changed through it.
	/// </summary>
	public class RunHeader : IDisposable
	{
		private unsafe CRunHeader* m_pRunHeader;

		/// <summary>
		/// Creates an empty native run-header object that this instance owns.
		/// </summary>
		public unsafe RunHeader()
		{
			m_pRunHeader = Module1.CRunHeader_Create();
		}

		/// <summary>
		/// Copies the source object into the one this instance owns; the source stays owned by
		/// the caller.
		/// </summary>
		internal unsafe void CopyFrom(CRunHeader* source)
		{
			Module1.CRunHeader_Assign(m_pRunHeader, source);
		}

		~RunHeader()
		{
			Dispose(false);
		}

		/// <summary>
		/// Destroys and frees the native object and clears the pointer, so a second call does
		/// nothing.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			CRunHeader* pRunHeader = m_pRunHeader;
			if (pRunHeader != null)
			{
				Module1.scalar_deleting_destructor(pRunHeader, 1u);
				m_pRunHeader = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
