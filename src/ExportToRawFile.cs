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
	public partial class ExportToRawFile : IDisposable
	{
		private RawFile m_rawFile;

		private unsafe CVirtualMS* pOutVMS;

		/// <summary>
		/// Copies the trailer entry only when scanNum is within the count reported by the input;
		/// scans above it are skipped silently.
		/// </summary>
		private unsafe void CopySingleTrailerExtra(RawFile inputFile, int scanNum)
		{
			CVirtualMS* ptr = Module1.cgr(inputFile.m_pRawfile);
			if (scanNum <= Module1.bzi(Module1.cbk(ptr)))
			{
				byte* value = (byte*)Module1.cdz(ptr, scanNum);
				Module1.cjs(pOutVMS, value);
			}
		}

		private void CopySingleStatusLog(RawFile inputFile, int scanNumber)
		{
			// Empty key and value arrays mean no custom status entries are added.
			string[] customKeys = new string[0];
			string[] customValues = new string[0];
			CopySingleStatusLog(inputFile, scanNumber, customKeys, customValues);
		}

		private unsafe void ReleaseOutput()
		{
			if (pOutVMS != null)
			{
				pOutVMS = null;
			}
		}

		/// <summary>
		/// Copies all five user labels, indexes 0 to 4, between the two cgs calls.
		/// </summary>
		public unsafe void CopyRawFileInfoFields(RawFile inputFile)
		{
			Module1.cgs(m_rawFile.m_pRawfile);
			int num = 0;
			do
			{
				m_rawFile.SetUserLabel(num, inputFile.GetUserLabel(num));
			}
			while (++num < 5);
			Module1.cey(m_rawFile.m_pRawfile, 1);
			Module1.cgs(m_rawFile.m_pRawfile);
		}

		/// <summary>
		/// Instrument ID is written only when the first mass spec instrument can be selected; bvg
		/// runs either way.
		/// </summary>
		public unsafe void CopyInstID(RawFile inputFile)
		{
			if (inputFile.SelectInstrument(InstrumentType.MassSpec, 1))
			{
				InstID instID = inputFile.GetInstID();
				Module1.cjk(pOutVMS, instID.op_Implicit());
			}
			Module1.bvg(m_rawFile.m_pRawfile);
		}

		public unsafe void CopyScanEventData(RawFile inputFile)
		{
			CVirtualMS* ptr = Module1.cgr(inputFile.m_pRawfile);
			Module1.cjv(pOutVMS, Module1.cdu(ptr));
			Module1.bvg(m_rawFile.m_pRawfile);
		}

		public void CopyRunHeaderFields(RawFile inputFile)
		{
		}

		/// <summary>
		/// With no tune entries the header and bvg are both skipped; otherwise header then each
		/// entry 0..count-1 in order.
		/// </summary>
		public unsafe void CopyTuneData(RawFile inputFile)
		{
			int num, num3;
			CVirtualMS* ptr = Module1.cgr(inputFile.m_pRawfile);
			num3 = Module1.bzf(Module1.cbk(ptr));
			if (num3 != 0)
			{
				Module1.cju(pOutVMS, Module1.cdv(ptr));
				num = 0;
				if (num < num3)
				{
					do
					{
						byte* value = (byte*)Module1.cdw(ptr, num);
						Module1.cjt(pOutVMS, value);
					}
					while (++num < num3);
				}
				Module1.bvg(m_rawFile.m_pRawfile);
			}
		}

		/// <summary>
		/// The same custom keys and values go to every scan; an empty scan list still reaches bvg.
		/// </summary>
		public unsafe void CopyStatusLog(RawFile inputFile, int[] scanNumbers, string[] customKeys, string[] customValues)
		{
			int num = 0;
			if (0 < scanNumbers.Length)
			{
				do
				{
					CopySingleStatusLog(inputFile, scanNumbers[num], customKeys, customValues);
				}
				while (++num < scanNumbers.Length);
			}
			Module1.bvg(m_rawFile.m_pRawfile);
		}

		public unsafe void CopyStatusLog(RawFile inputFile, int[] scanNumbers)
		{
			int num = 0;
			if (0 < scanNumbers.Length)
			{
				do
				{
					string[] customKeys = new string[0];
					string[] customValues = new string[0];
					CopySingleStatusLog(inputFile, scanNumbers[num], customKeys, customValues);
				}
				while (++num < scanNumbers.Length);
			}
			Module1.bvg(m_rawFile.m_pRawfile);
		}

		/// <summary>
		/// Header is written, and bvg called, only if the input has at least one trailer entry.
		/// </summary>
		public unsafe void CopyTrailerExtraHeader(RawFile inputFile)
		{
			CVirtualMS* ptr = Module1.cgr(inputFile.m_pRawfile);
			if (Module1.bzi(Module1.cbk(ptr)) != 0)
			{
				Module1.cjr(pOutVMS, Module1.cdy(ptr));
				Module1.bvg(m_rawFile.m_pRawfile);
			}
		}

		public unsafe void WriteSpecDataFromPcSet(RawFile inputFile, RawScan scan)
		{
			WriteSingleSpecDataFromPcSet(inputFile, scan);
			Module1.bvg(m_rawFile.m_pRawfile);
		}

		public unsafe void WriteSpecDataFromPcSet(RawFile inputFile, int[] scanNumbers)
		{
			int num = 0;
			if (0 < scanNumbers.Length)
			{
				do
				{
					int scanNumber = scanNumbers[num];
					WriteSingleSpecDataFromPcSet(inputFile, scanNumber);
				}
				while (++num < scanNumbers.Length);
			}
			Module1.bvg(m_rawFile.m_pRawfile);
		}

		/// <summary>
		/// Scan numbers above the input's trailer count are skipped; order follows the array,
		/// duplicates are copied again.
		/// </summary>
		public unsafe void CopyTrailerExtra(RawFile inputFile, int[] scanNumbers)
		{
			int num = 0;
			if (0 < scanNumbers.Length)
			{
				do
				{
					CVirtualMS* ptr;
					int num2 = scanNumbers[num];
					ptr = Module1.cgr(inputFile.m_pRawfile);
					if (num2 <= Module1.bzi(Module1.cbk(ptr)))
					{
						byte* value = (byte*)Module1.cdz(ptr, num2);
						Module1.cjs(pOutVMS, value);
					}
				}
				while (++num < scanNumbers.Length);
			}
			Module1.bvg(m_rawFile.m_pRawfile);
		}

		/// <summary>
		/// Copies trailer entries 1..count inclusive, reading the count each pass.
		/// </summary>
		public unsafe void CopyTrailerExtra(RawFile inputFile)
		{
			int num;
			CVirtualMS* ptr = Module1.cgr(inputFile.m_pRawfile);
			if (1 <= Module1.bzi(Module1.cbk(ptr)))
			{
				num = 1;
				if (num <= Module1.bzi(Module1.cbk(ptr)))
				{
					do
					{
						byte* value = (byte*)Module1.cdz(ptr, num);
						Module1.cjs(pOutVMS, value);
					}
					while (++num <= Module1.bzi(Module1.cbk(ptr)));
				}
				Module1.bvg(m_rawFile.m_pRawfile);
			}
		}

		/// <summary>
		/// Only clears the pointer; the native object is not deleted here.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (pOutVMS != null)
				{
					pOutVMS = null;
				}
				return;
			}
			ReleaseOutput();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
