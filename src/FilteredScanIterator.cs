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
	public class FilteredScanIterator : IDisposable
	{
		private RawFile m_file;

		private readonly FilterPointer m_pCurrentSpectrumFilter;

		private int m_firstSpectrumNumber;

		private int m_lastSpectrumNumber;

		private int m_currentSpectrumNumber;

		/// <summary>
		/// Iterates the spectra of the file's current device from its first to its last
		/// spectrum; the position starts before the first one, so the first NextSpectrum tests
		/// the first spectrum. The filter is copied into a native filter that this iterator owns
		/// until Dispose.
		/// </summary>
		public FilteredScanIterator(RawFile file, ScanFilter filter)
		{
			m_file = file;
			m_pCurrentSpectrumFilter = new FilterPointer();
			SetFilter(filter);
			m_firstSpectrumNumber = file.FirstSpectrum;
			m_lastSpectrumNumber = file.LastSpectrum;
			m_currentSpectrumNumber = m_firstSpectrumNumber - 1;
		}

		/// <summary>
		/// Moves to the first spectrum after the position that passes the filter and returns its
		/// number. When none does, the position moves past the last spectrum and -1 is returned;
		/// with no file open, -1 and the position stays.
		/// </summary>
		public unsafe int NextSpectrum()
		{
			if (!IsOpen())
			{
				return -1;
			}
			for (int scan = Math.Max(m_currentSpectrumNumber + 1, m_firstSpectrumNumber); scan <= m_lastSpectrumNumber; scan++)
			{
				if (Module1.CFilter_Matches(m_pCurrentSpectrumFilter.Get(), m_file.m_pRawfile, scan) != 0)
				{
					m_currentSpectrumNumber = scan;
					return scan;
				}
			}
			m_currentSpectrumNumber = m_lastSpectrumNumber + 1;
			return -1;
		}

		/// <summary>
		/// Moves to the last spectrum before the position that passes the filter and returns its
		/// number. When none does, the position moves before the first spectrum and -1 is
		/// returned; with no file open, -1 and the position stays.
		/// </summary>
		public unsafe int PreviousSpectrum()
		{
			if (!IsOpen())
			{
				return -1;
			}
			for (int scan = Math.Min(m_currentSpectrumNumber - 1, m_lastSpectrumNumber); scan >= m_firstSpectrumNumber; scan--)
			{
				if (Module1.CFilter_Matches(m_pCurrentSpectrumFilter.Get(), m_file.m_pRawfile, scan) != 0)
				{
					m_currentSpectrumNumber = scan;
					return scan;
				}
			}
			m_currentSpectrumNumber = m_firstSpectrumNumber - 1;
			return -1;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool IsOpen()
		{
			RawFile rawFile = m_file;
			if (rawFile != null)
			{
				return (nint)rawFile.m_pRawfile != 0L;
			}
			return false;
		}

		/// <summary>
		/// Allocates and constructs a fresh native filter, hands ownership to
		/// m_pCurrentSpectrumFilter (freeing any earlier one), then fills it from the managed
		/// filter.
		/// </summary>
		private unsafe void SetFilter(ScanFilter filter)
		{
			CFilter* pNativeMemoryRequested = (CFilter*)Module1.@new(456u);
			bool constructed = false;
			CFilter* cf;
			try
			{
				if (pNativeMemoryRequested != null)
				{
					cf = Module1.CFilter_Construct(pNativeMemoryRequested);
					constructed = true;
				}
				else
				{
					cf = null;
					constructed = true;
				}
			}
			finally
			{
				// Frees the raw allocation only if the constructor call threw before the flag was
				// set.
				if (!constructed)
				{
					Module1.delete(pNativeMemoryRequested);
				}
			}
			m_pCurrentSpectrumFilter.Reset(cf);
			filter.ToCFilter(m_pCurrentSpectrumFilter.Get());
		}

		/// <summary>
		/// Accepts a value only when the file is open and it lies within the first..last range
		/// inclusive; anything else is ignored without error.
		/// </summary>
		public unsafe int SpectrumPosition
		{
			set
			{
				RawFile rawFile = m_file;
				if (rawFile != null)
				{
					if ((nint)rawFile.m_pRawfile != 0L && value >= m_firstSpectrumNumber && value <= m_lastSpectrumNumber)
					{
						m_currentSpectrumNumber = value;
					}
				}
			}
		}

		/// <summary>
		/// False when no file is open; otherwise true while the position is past the first
		/// spectrum.
		/// </summary>
		public unsafe bool HasPreviousSpectrum
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				RawFile rawFile = m_file;
				if (rawFile != null)
				{
					if ((nint)rawFile.m_pRawfile != 0L)
					{
						return m_currentSpectrumNumber > m_firstSpectrumNumber;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// False when no file is open; otherwise true while the position is before the last
		/// spectrum.
		/// </summary>
		public unsafe bool HasNextSpectrum
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				RawFile rawFile = m_file;
				if (rawFile != null)
				{
					if ((nint)rawFile.m_pRawfile != 0L)
					{
						return m_currentSpectrumNumber < m_lastSpectrumNumber;
					}
				}
				return false;
			}
		}

		public void Release()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				((IDisposable)m_pCurrentSpectrumFilter).Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
