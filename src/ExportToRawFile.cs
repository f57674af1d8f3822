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
		/// Exports into outputFile, a raw file opened for writing (OpenFlag.Create for a new file).
		/// Everything goes to its MS device, which is added when the file has none yet. The output
		/// stays owned by the caller, who saves and closes it after the export.
		/// </summary>
		public unsafe ExportToRawFile(RawFile outputFile)
		{
			m_rawFile = outputFile;
			CVirtualMS* pVirtualMS = Module1.getVirtualMS(outputFile.m_pRawfile);
			if (pVirtualMS == null)
			{
				pVirtualMS = (CVirtualMS*)Module1.CRawfile_AddVirtualDevice(outputFile.m_pRawfile, VirtualDeviceType.MS);
			}
			pOutVMS = pVirtualMS;
			// The device belongs to the output file; the RawFile keeps the same pointer as its MS
			// device.
			outputFile.VirtualMSPointer = pVirtualMS;
		}

		/// <summary>
		/// Reads the scan from the input's current device and writes it to the output. A scan
		/// number the input does not have is skipped.
		/// </summary>
		private unsafe void WriteSingleSpecDataFromPcSet(RawFile inputFile, int scanNumber)
		{
			CRawScan* pRawScan = Module1.getScan(inputFile.m_pRawfile, scanNumber);
			if (pRawScan != null)
			{
				WriteSingleSpecDataFromPcSet(inputFile, new RawScan(pRawScan));
			}
		}

		/// <summary>
		/// Appends the scan (index, segments, peaks, label and noise data) to the output MS device
		/// with its scan event. The event is the input's: it is found in the input's scan-event
		/// table by the segment (high half) and event (low half) of word 2 of the scan index.
		/// </summary>
		private unsafe void WriteSingleSpecDataFromPcSet(RawFile inputFile, RawScan scan)
		{
			CRawScan* pRawScan = scan;
			int* pScanIndex = (int*)Module1.CRawScan_GetScanIndex(pRawScan);
			int scanEvent = (ushort)pScanIndex[2];
			int segment = *((ushort*)(pScanIndex + 2) + 1);
			CMSScanEvents* pScanEvents = Module1.CVirtualMS_GetScanEvents(Module1.getVirtualMS(inputFile.m_pRawfile));
			CScanEvent* pScanEvent = Module1.CArrMSScanEvents_GetEvent(Module1.CMSScanEvents_GetSegment(pScanEvents, segment), scanEvent);
			Module1.CVirtualMS_WriteScan(pOutVMS, pRawScan, pScanEvent);
		}

		/// <summary>
		/// Copies the input status-log record at the scan's retention time, with one string field
		/// per custom key added after the input fields. The first record written also writes the
		/// output status-log header (the input fields, then the custom keys, each sized for its
		/// value); later values longer than their field are cut to fit. A scan the input does not
		/// have (start time -1), or one with no status-log record, is skipped.
		/// </summary>
		private unsafe void CopySingleStatusLog(RawFile inputFile, int scanNumber, string[] customKeys, string[] customValues)
		{
			CVirtualData* pInData = (CVirtualData*)Module1.getVirtualMS(inputFile.m_pRawfile);
			CGenericDataHeader* pInHeader = Module1.getStatusLogHeader(pInData);
			double scanTime = Module1.getStartTimeOfScanPosition(inputFile.m_pRawfile, scanNumber);
			double recordTime = 0.0;
			byte* pInRecord = Module1.CVirtualData_GetStatusLogRecord(pInData, scanTime, &recordTime);
			if (scanTime < 0.0 || pInRecord == null)
			{
				return;
			}
			int inFields = Module1.getNumberFields(pInHeader);
			int inSize = Module1.CGenericDataHeader_GetRecordSize(pInHeader);
			CVirtualData* pOutData = (CVirtualData*)pOutVMS;
			if (Module1.getNumberFields(Module1.getStatusLogHeader(pOutData)) <= 0)
			{
				using (GenericDataHeader header = new GenericDataHeader())
				{
					header.CopyFrom(pInHeader);
					header.Fields = inFields + customKeys.Length;
					for (int key = 0; key < customKeys.Length; key++)
					{
						// 8-bit string; the length counts the terminating zero.
						header.ItemData(inFields + key, customKeys[key], GenericDataTypes.STRING, customValues[key].Length + 1);
					}
					Module1.CVirtualData_WriteStatusLogHeader(pOutData, header);
				}
			}
			CGenericDataHeader* pOutHeader = Module1.getStatusLogHeader(pOutData);
			int outFields = Module1.getNumberFields(pOutHeader);
			int outSize = Module1.CGenericDataHeader_GetRecordSize(pOutHeader);
			byte[] record = new byte[outSize];
			fixed (byte* pRecord = record)
			{
				Buffer.MemoryCopy(pInRecord, pRecord, outSize, Math.Min(inSize, outSize));
				for (int key = 0; key < customKeys.Length && inFields + key < outFields; key++)
				{
					byte* pField = pRecord + Module1.CGenericDataHeader_GetFieldOffset(pOutHeader, inFields + key);
					int fieldLength = (int)Module1.CGenericDataItem_GetPrecision(Module1.CGenericDataHeader_GetItem(pOutHeader, inFields + key));
					string value = customValues[key];
					int count = Math.Min(value.Length, fieldLength - 1);
					for (int c = 0; c < count; c++)
					{
						pField[c] = (byte)value[c];
					}
					if (count >= 0)
					{
						pField[count] = 0;
					}
				}
				Module1.CVirtualData_WriteStatusLogRecord(pOutData, recordTime, pRecord);
			}
		}

		/// <summary>
		/// Copies the trailer entry only when scanNum is within the count reported by the input;
		/// scans above it are skipped silently.
		/// </summary>
		private unsafe void CopySingleTrailerExtra(RawFile inputFile, int scanNum)
		{
			CVirtualMS* pInVMS = Module1.getVirtualMS(inputFile.m_pRawfile);
			if (scanNum <= Module1.numTrailerRecords(Module1.getVirtualDeviceDescriptor(pInVMS)))
			{
				byte* pTrailerRecord = (byte*)Module1.getTrailerData(pInVMS, scanNum);
				Module1.CVirtualMS_WriteTrailerExtra(pOutVMS, pTrailerRecord);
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
		/// Copies all five user labels, indexes 0 to 4, between the two CRawfile_CommitFileInfo calls.
		/// </summary>
		public unsafe void CopyRawFileInfoFields(RawFile inputFile)
		{
			Module1.CRawfile_CommitFileInfo(m_rawFile.m_pRawfile);
			int labelIndex = 0;
			do
			{
				m_rawFile.SetUserLabel(labelIndex, inputFile.GetUserLabel(labelIndex));
			}
			while (++labelIndex < 5);
			Module1.CRawfile_SetFileInfoChanged(m_rawFile.m_pRawfile, 1);
			Module1.CRawfile_CommitFileInfo(m_rawFile.m_pRawfile);
		}

		/// <summary>
		/// Instrument ID is written only when the first mass spec instrument can be selected; saveChanges
		/// runs either way.
		/// </summary>
		public unsafe void CopyInstID(RawFile inputFile)
		{
			if (inputFile.SelectInstrument(InstrumentType.MassSpec, 1))
			{
				InstID instID = inputFile.GetInstID();
				Module1.CVirtualData_WriteInstID(pOutVMS, (CInstID*)instID);
			}
			Module1.saveChanges(m_rawFile.m_pRawfile);
		}

		public unsafe void CopyScanEventData(RawFile inputFile)
		{
			CVirtualMS* pInVMS = Module1.getVirtualMS(inputFile.m_pRawfile);
			Module1.CVirtualMS_WriteScanEvents(pOutVMS, Module1.CVirtualMS_GetScanEvents(pInVMS));
			Module1.saveChanges(m_rawFile.m_pRawfile);
		}

		public void CopyRunHeaderFields(RawFile inputFile)
		{
		}

		/// <summary>
		/// With no tune entries the header and saveChanges are both skipped; otherwise header then each
		/// entry 0..count-1 in order.
		/// </summary>
		public unsafe void CopyTuneData(RawFile inputFile)
		{
			int tuneIndex, tuneCount;
			CVirtualMS* pInVMS = Module1.getVirtualMS(inputFile.m_pRawfile);
			tuneCount = Module1.numTuneRecords(Module1.getVirtualDeviceDescriptor(pInVMS));
			if (tuneCount != 0)
			{
				Module1.CVirtualMS_WriteTuneDataHeader(pOutVMS, Module1.getTuneDataHeaderInformation(pInVMS));
				tuneIndex = 0;
				if (tuneIndex < tuneCount)
				{
					do
					{
						byte* pTuneRecord = (byte*)Module1.getTuneData(pInVMS, tuneIndex);
						Module1.CVirtualMS_WriteTuneData(pOutVMS, pTuneRecord);
					}
					while (++tuneIndex < tuneCount);
				}
				Module1.saveChanges(m_rawFile.m_pRawfile);
			}
		}

		/// <summary>
		/// The same custom keys and values go to every scan; an empty scan list still reaches saveChanges.
		/// </summary>
		public unsafe void CopyStatusLog(RawFile inputFile, int[] scanNumbers, string[] customKeys, string[] customValues)
		{
			int index = 0;
			if (0 < scanNumbers.Length)
			{
				do
				{
					CopySingleStatusLog(inputFile, scanNumbers[index], customKeys, customValues);
				}
				while (++index < scanNumbers.Length);
			}
			Module1.saveChanges(m_rawFile.m_pRawfile);
		}

		public unsafe void CopyStatusLog(RawFile inputFile, int[] scanNumbers)
		{
			int index = 0;
			if (0 < scanNumbers.Length)
			{
				do
				{
					string[] customKeys = new string[0];
					string[] customValues = new string[0];
					CopySingleStatusLog(inputFile, scanNumbers[index], customKeys, customValues);
				}
				while (++index < scanNumbers.Length);
			}
			Module1.saveChanges(m_rawFile.m_pRawfile);
		}

		/// <summary>
		/// Header is written, and saveChanges called, only if the input has at least one trailer entry.
		/// </summary>
		public unsafe void CopyTrailerExtraHeader(RawFile inputFile)
		{
			CVirtualMS* pInVMS = Module1.getVirtualMS(inputFile.m_pRawfile);
			if (Module1.numTrailerRecords(Module1.getVirtualDeviceDescriptor(pInVMS)) != 0)
			{
				Module1.CVirtualMS_WriteTrailerExtraHeader(pOutVMS, Module1.getTrailerDataHeaderInformation(pInVMS));
				Module1.saveChanges(m_rawFile.m_pRawfile);
			}
		}

		public unsafe void WriteSpecDataFromPcSet(RawFile inputFile, RawScan scan)
		{
			WriteSingleSpecDataFromPcSet(inputFile, scan);
			Module1.saveChanges(m_rawFile.m_pRawfile);
		}

		public unsafe void WriteSpecDataFromPcSet(RawFile inputFile, int[] scanNumbers)
		{
			int index = 0;
			if (0 < scanNumbers.Length)
			{
				do
				{
					int scanNumber = scanNumbers[index];
					WriteSingleSpecDataFromPcSet(inputFile, scanNumber);
				}
				while (++index < scanNumbers.Length);
			}
			Module1.saveChanges(m_rawFile.m_pRawfile);
		}

		/// <summary>
		/// Scan numbers above the input's trailer count are skipped; order follows the array,
		/// duplicates are copied again.
		/// </summary>
		public unsafe void CopyTrailerExtra(RawFile inputFile, int[] scanNumbers)
		{
			int index = 0;
			if (0 < scanNumbers.Length)
			{
				do
				{
					int scanNumber = scanNumbers[index];
					CVirtualMS* pInVMS = Module1.getVirtualMS(inputFile.m_pRawfile);
					if (scanNumber <= Module1.numTrailerRecords(Module1.getVirtualDeviceDescriptor(pInVMS)))
					{
						byte* pTrailerRecord = (byte*)Module1.getTrailerData(pInVMS, scanNumber);
						Module1.CVirtualMS_WriteTrailerExtra(pOutVMS, pTrailerRecord);
					}
				}
				while (++index < scanNumbers.Length);
			}
			Module1.saveChanges(m_rawFile.m_pRawfile);
		}

		/// <summary>
		/// Copies trailer entries 1..count inclusive, reading the count each pass.
		/// </summary>
		public unsafe void CopyTrailerExtra(RawFile inputFile)
		{
			int trailerNumber;
			CVirtualMS* pInVMS = Module1.getVirtualMS(inputFile.m_pRawfile);
			if (1 <= Module1.numTrailerRecords(Module1.getVirtualDeviceDescriptor(pInVMS)))
			{
				trailerNumber = 1;
				if (trailerNumber <= Module1.numTrailerRecords(Module1.getVirtualDeviceDescriptor(pInVMS)))
				{
					do
					{
						byte* pTrailerRecord = (byte*)Module1.getTrailerData(pInVMS, trailerNumber);
						Module1.CVirtualMS_WriteTrailerExtra(pOutVMS, pTrailerRecord);
					}
					while (++trailerNumber <= Module1.numTrailerRecords(Module1.getVirtualDeviceDescriptor(pInVMS)));
				}
				Module1.saveChanges(m_rawFile.m_pRawfile);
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
