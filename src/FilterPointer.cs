/*
 * Holds at most one native filter at a time and frees it when it is replaced, reset or disposed.
 * Get and the member-selection operator hand out the raw pointer without giving up ownership, so
 * callers may use it but must never free it.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using Microsoft.VisualC;
using Microsoft.Win32.SafeHandles;
namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// Owns one native CFilter; every path that replaces or drops the pointer runs CFilter_Destroy and then
	/// delete on the old one first, so a filter is freed at most once.
	/// </summary>
	internal class FilterPointer : IDisposable
	{
		private unsafe CFilter* m_ptr;

		public unsafe FilterPointer()
		{
			m_ptr = null;
		}

		private unsafe void ReleaseFilter()
		{
			CFilter* filter = m_ptr;
			if (filter != null)
			{
				Module1.CFilter_Destroy(filter);
				Module1.delete(filter);
			}
			m_ptr = null;
		}

		/// <summary>
		/// Gives the same pointer as Get, and this object keeps ownership of the returned filter.
		/// </summary>
		[SpecialName]
		public unsafe static CFilter* op_MemberSelection(FilterPointer pointer)
		{
			return pointer.m_ptr;
		}

		public unsafe CFilter* Get()
		{
			return m_ptr;
		}

		/// <summary>
		/// Takes over ptr, which may be null to leave the holder empty. The old filter is freed
		/// before the new pointer is stored.
		/// </summary>
		public unsafe void Reset(CFilter* ptr)
		{
			CFilter* oldFilter = m_ptr;
			if (oldFilter != null)
			{
				Module1.CFilter_Destroy(oldFilter);
				Module1.delete(oldFilter);
			}
			m_ptr = ptr;
		}

		public unsafe void Reset()
		{
			CFilter* filter = m_ptr;
			if (filter != null)
			{
				Module1.CFilter_Destroy(filter);
				Module1.delete(filter);
			}
			m_ptr = null;
		}

		/// <summary>
		/// Both branches free the filter the same way and leave m_ptr null, so a second Dispose
		/// call does nothing.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				CFilter* filter = m_ptr;
				if (filter != null)
				{
					Module1.CFilter_Destroy(filter);
					Module1.delete(filter);
				}
				m_ptr = null;
				return;
			}
			ReleaseFilter();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
