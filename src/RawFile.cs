/*
 * Wraps a native raw-file object and gives managed access to its devices, scans, chromatograms,
 * logs and headers. Open creates the native file object and Close deletes it; Close and the two
 * remap methods share one static lock, so all instances wait on the same lock. SelectInstrument
 * stores the chosen device as a generic pointer plus at most one typed pointer (mass spec, UV-like
 * or status). Most readers check the file pointer and then the device pointer, and return a
 * sentinel (-1, 0.0, null or false) when either is missing. Scan, chromatogram, status-log,
 * trailer and tune readers first check a range from a run header, then copy native data into
 * managed objects. Private helpers decode records field by field, using the offset and type that a
 * generic data header gives for each field.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;
namespace ThermoFisher.Foundation.IO
{
	public partial class RawFile : System.IDisposable
	{
		/// <summary>
		/// Chooses what the record readers copy. The helpers copy labels when the value is not
		/// Values, and copy values when it is not Labels, so All copies both.
		/// </summary>
		internal enum DataBlockItemType
		{
			Labels,
			Values,
			All
		}
		public int _internalError;
		private static Resources ResLoader;
		/// <summary>
		/// Native file object owned by this instance. Null means no file is open, and every public
		/// reader tests it first. Close deletes it.
		/// </summary>
		internal unsafe CRawfile* m_pRawfile;
		/// <summary>
		/// Created by every constructor. BlobTemporaryFileName reads its temporary path.
		/// </summary>
		internal BlobFileAccess m_blobFileAccess;
		/// <summary>
		/// Managed copy of the last error. It lets ErrorCode still report a value after the native
		/// object that held the error has been deleted, as in the failure path of Open.
		/// </summary>
		internal uint m_iErrorCode;
		internal string m_sErrorMessage;
		internal string m_sWarningMessage;
		internal string m_sLocaleName;
		/// <summary>
		/// The device chosen by SelectInstrument. It is null until a device is selected and again
		/// after Close, and the device readers return their sentinel while it is null.
		/// </summary>
		protected unsafe CVirtualData* m_pVirData;
		/// <summary>
		/// Typed views of the selected device. SelectInstrument clears the view fields and then
		/// sets at most one of them, chosen by the device type; readers that need MS or UV data
		/// test the matching field.
		/// </summary>
		protected unsafe CVirtualUV* m_pVirUV;
		protected unsafe CVirtualMS* m_pVirMS;
		protected unsafe CVirtualStatus* m_pVirStatus;
		/// <summary>
		/// Mode of the last Open call, recorded even when that call fails. ReadOnly blocks
		/// UpdateSequenceRow and UpdateAutoSamplerInfo. Only Create lets the ErrorCode setter and
		/// ShouldSaveChanges reach the native file.
		/// </summary>
		internal OpenFlag m_openFlag;
		/// <summary>
		/// Static, so one lock is shared by every RawFile instance. Close, RefreshViewOfFile and
		/// ReMapViewOfFile take it around their native calls.
		/// </summary>
		private static object LockObject = new object();
		#region C# Only Methods and Properties
		/// <summary>
		/// Opens read-only at once and ignores the result of Open, so callers check IsOpen or
		/// ErrorCode afterwards.
		/// </summary>
		public RawFile(string name, [MarshalAs(UnmanagedType.U1)] bool largeFile)
		{
			m_blobFileAccess = new BlobFileAccess();
			Open(name, OpenFlag.ReadOnly, largeFile);
		}
		public RawFile(string name)
		{
			m_blobFileAccess = new BlobFileAccess();
			Open(name, OpenFlag.ReadOnly, false);
		}
		/// <summary>
		/// Leaves the instance without a file, so IsOpen stays false and the readers return
		/// sentinels until Open succeeds. Only this constructor sets the locale name.
		/// </summary>
		public unsafe RawFile()
		{
			m_sLocaleName = "en-US";
			m_blobFileAccess = new BlobFileAccess();
			this.m_pRawfile = null;
			this.m_pVirData = null;
			this.m_pVirUV = null;
			this.m_pVirMS = null;
		}
		/// <summary>
		/// Each short Open overload forwards to the three-argument Open, with ReadOnly and
		/// largeFile false as the defaults.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Open(string name, [MarshalAs(UnmanagedType.U1)] bool largeFile)
		{
			return this.Open(name, OpenFlag.ReadOnly, largeFile);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Open(string name, OpenFlag flag)
		{
			return this.Open(name, flag, false);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Open(string name)
		{
			return this.Open(name, OpenFlag.ReadOnly, false);
		}
		/// <summary>
		/// Closes any file that is open, then opens (ReadOnly, ReadWrite) or creates (Create,
		/// CreateUnique) the named file. No instrument is selected. On failure nothing stays open,
		/// and ErrorCode reports the native error when there is one. largeFile is accepted for
		/// compatibility; it does not change how the file is read.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Open(string name, OpenFlag flag, [MarshalAs(UnmanagedType.U1)] bool largeFile)
		{
			// Closing first lets a second Open on the same instance release the earlier native
			// object and drop the earlier device selection.
			this.Close();
			m_openFlag = flag;
			// The name is passed as UTF-16 text and freed right after the call.
			IntPtr fileName = Marshal.StringToHGlobalUni(name);
			// The integer value of the flag is passed as the native open mode.
			CRawfile* pRawfile = Module1.CRawfile_Open((char*)fileName.ToPointer(), (int)flag);
			Marshal.FreeHGlobal(fileName);
			// A null result means no native object was created. m_iErrorCode is not updated in
			// this case, so ErrorCode reports whatever was stored before.
			if (null == pRawfile)
			{
				m_sErrorMessage = "Unable to open the raw file " + name;
				return false;
			}
			if (1 == Module1.isError((CBaseIO*)pRawfile))
			{
				// The error is kept here because the native object that holds it is deleted.
				m_iErrorCode = Module1.getLastErrorCode((CBaseIO*)pRawfile);
				m_sErrorMessage = "Unable to open the raw file " + name;
				// The native object is deleted with the same call and argument that Close uses,
				// and m_pRawfile is left null.
				Module1.deleteRawfile(pRawfile, 1u);
				return false;
			}
			this.m_pRawfile = pRawfile;
			return true;
		}
		/// <summary>
		/// Deletes the native file under the shared lock. The finally block clears the file pointer
		/// and the generic, UV and MS device pointers even if the deletion throws. Calling Close
		/// when nothing is open only clears the fields.
		/// </summary>
		public unsafe void Close()
		{
			Monitor.Enter(LockObject);
			try
			{
				if (null != m_pRawfile)
				{
					Module1.deleteRawfile(m_pRawfile, 1u);
				}
			}
			finally
			{
				this.m_pRawfile = null;
				this.m_pVirData = null;
				this.m_pVirUV = null;
				this.m_pVirMS = null;

				Monitor.Exit(LockObject);
			}


		}
		public unsafe bool IsOpen
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_pRawfile != null;
			}
		}
		/// <summary>
		/// The file-format version, read through the native preference interface of the file
		/// object. InstMethodsCount compares this value with 25. -1 when closed.
		/// </summary>
		public unsafe int Version
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				return Module1.versionNumber (Module1.BaseIOToIPreference ((CBaseIO*)m_pRawfile));
			}
		}
		/// <summary>
		/// With no file open this reports true, and so do IsWarning and IsNewFile; InAcquisition
		/// reports false in that case.
		/// </summary>
		public unsafe bool IsError
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (null == m_pRawfile)
				{
					return true;
				}
				return 1 == Module1.isError((CBaseIO*)m_pRawfile);
			}
		}
		public unsafe bool IsWarning
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (null == m_pRawfile)
				{
					return true;
				}
				return 1 == Module1.isWarning((CBaseIO*)m_pRawfile);
			}
		}
		public unsafe bool IsNewFile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if( null == m_pRawfile ) {
				   return true;
				}
				return 1 == Module1.isNewFile ((CBaseIO*)m_pRawfile);
			}
		}
		/// <summary>
		/// While a file is open the getter reads the native last error and stores it, so the last
		/// value read is still returned after Close.
		/// </summary>
		public unsafe uint ErrorCode
		{
			get
			{
				if (null != m_pRawfile)
				{
					m_iErrorCode = Module1.getLastErrorCode((CBaseIO*)m_pRawfile);
				}
				return m_iErrorCode;
			}
			set {
			   // Example: value 0x80050003 passes 0x005 (bits 16 to 27), 2 (bits 30 and 31) and 3
			   // (the low 16 bits) to the native file, but only in Create mode. With no file open
			   // only 0x005 is stored. A file open in another mode ignores the set.
			   if (null != m_pRawfile) {
				   if (OpenFlag.Create == m_openFlag) {
					   Module1.setLastErrorCode((CBaseIO*)m_pRawfile, ((value >> 16)&0xfff), value >> 30, value&0x0000ffff);
				   }
			   } else {
				   m_iErrorCode = ((value >> 16) & 0xfff);
			   }
		   }
		}
		/// <summary>
		/// Builds a new managed row from the native sequence row on each call; null when closed.
		/// Edits are written back with UpdateSequenceRow.
		/// </summary>
		public unsafe SequenceRow SeqRow
		{
			get
			{
				if(m_pRawfile == null )
					return null;
				CSeqRow * rowNative = Module1.getSequenceRow(m_pRawfile);
				SequenceRow row = new SequenceRow();
				row.FromCSeqRow(rowNative);
				return row;
			}
		}
		/// <summary>
		/// Writes the row's fields into the native sequence row of the open file. It is refused for
		/// a null row, a closed file or read-only mode, and otherwise returns true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool UpdateSequenceRow(SequenceRow row)
		{
			if(row == null)
				return false;
			if (null == m_pRawfile)
			{
				return false;
			}
			if (OpenFlag.ReadOnly == m_openFlag)
			{
				return false;
			}
			CSeqRow * rowNative = Module1.getSequenceRow(m_pRawfile);
			row.ToCSeqRow(rowNative);
			return true;
		}
		public unsafe bool InAcquisition
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (null == m_pRawfile)
				{
					return false;
				}
				// Reads the acquisition flag from the file info; RefreshViewOfFile does nothing
				// unless it is set.
				return 1 == Module1.isInAcquisition( Module1.getFileInfo (m_pRawfile));
			}
		}
		public unsafe int InstrumentCount
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				// Number of instrument records in the file info, across all device types. -1 when
				// closed.
				return Module1.getNumInstRecords(Module1.getFileInfo(m_pRawfile));
			}
		}
		/// <summary>
		/// Index is 0-based. The first int of the instrument record is read as the device type. A
		/// closed file or an index outside 0 to count-1 gives None.
		/// </summary>
		public unsafe InstrumentType GetInstrumentType(int index)
		{
			if ((null != m_pRawfile) && (index >= 0) && (index < Module1.getNumInstRecords(Module1.getFileInfo(m_pRawfile))))
			{
				return (InstrumentType) (*(int*)Module1.GetInstRecordAt( Module1.getFileInfo(m_pRawfile), index));
			}
			return InstrumentType.None;
		}
		/// <summary>
		/// Rebuilds the selection from the current device's descriptor: its type, and its number as
		/// the native selectedInstrument reports it. Null when no device is selected.
		/// </summary>
		public unsafe InstrumentTypeInfo SelectedInstrument
		{
			get
			{
				if (null == m_pRawfile)
				{
					return null;
				}

				if (null == m_pVirData)
				{
					return null;
				}
				InstrumentType deviceType = (InstrumentType)Module1.virtualDeviceType ((Module1.getVirtualDeviceDescriptor (m_pVirData)));
				int index = Module1.selectedInstrument(m_pRawfile, (int)deviceType, (Module1.virtualDeviceTypeIndex (Module1.getVirtualDeviceDescriptor (m_pVirData))));
				return new InstrumentTypeInfo(deviceType, index);
			}
		}
		/// <summary>
		/// Selects the instrumentNumber-th (1-based) device of the given type and makes it the
		/// file's current device, which the scan, run-header and retention-time lookups use. The
		/// typed device pointer that matches the type is set and the others are cleared. Returns
		/// false, keeping the previous selection, when no file is open or there is no such device.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SelectInstrument(InstrumentType instrumentType, int instrumentNumber)
		{
			if (null == m_pRawfile)
			{
				return false;
			}
			// The InstrumentType value is cast straight to VirtualDeviceType, so the two enums
			// must use the same numbers. The native lookup is by type and 1-based number.
			CVirtualData* pVirData = Module1.getVirtualDeviceInfo(m_pRawfile, (VirtualDeviceType)instrumentType, instrumentNumber);
			if (null == pVirData)
			{
				return false;
			}
			// The native current device is changed only after the lookup succeeds, so a failed
			// lookup leaves both the native and the managed selection as they were.
			Module1.CRawfile_SetCurrentDevice(m_pRawfile, pVirData);
			this.m_pVirData = pVirData;
			// The typed views are cleared so that a view of the previous device does not survive a
			// change to a device of another type.
			this.m_pVirMS = null;
			this.m_pVirUV = null;
			this.m_pVirStatus = null;
			// The device object serves as each of its base types at the same address, so the
			// typed pointer is the same device.
			switch (instrumentType)
			{
				// Types not listed here leave every typed view null. The readers that need an MS
				// view then return their sentinel.
				case InstrumentType.MassSpec:
					this.m_pVirMS = (CVirtualMS*)pVirData;
					break;
				case InstrumentType.MassSpecAnalog:
				case InstrumentType.Analog:
				case InstrumentType.PDA:
				case InstrumentType.UV:
					this.m_pVirUV = (CVirtualUV*)pVirData;
					break;
				case InstrumentType.Status:
					this.m_pVirStatus = (CVirtualStatus*)pVirData;
					break;
			}
			return true;
		}
		/// <summary>
		/// Returns a new wrapper around the selected MS device on each call; null unless a
		/// mass-spec device is selected.
		/// </summary>
		public unsafe VirtualMS SelectedVirtualMS
		{
			get
			{
				if (null == m_pRawfile)
				{
					return null;
				}
				CVirtualMS* pVirtualMS =  m_pVirMS;

				if (null == pVirtualMS)
				{
					return null;
				}
				return new VirtualMS(pVirtualMS);
			}
		}
		public unsafe VirtualUV SelectedVirtualUV
		{
			get
			{
				if (null == m_pRawfile)
				{
					return null;
				}
				CVirtualUV* pVirtualUV =  m_pVirUV;

				if (null == pVirtualUV)
				{
					return null;
				}
				return new VirtualUV(pVirtualUV);
			}
		}
		/// <summary>
		/// Read from the descriptor of the selected device, like the other device properties below.
		/// -1 when closed or nothing is selected.
		/// </summary>
		public unsafe int FilterMassPrecision
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				if (null == m_pVirData)
				{
					return -1;
				}
				return Module1.massPrecision((Module1.getVirtualDeviceDescriptor (m_pVirData)));
			}
		}
		/// <summary>
		/// Returns the descriptor's scan-event count (getNumScanEvents) for the selected device.
		/// </summary>
		public unsafe int SpectraCount
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				if (m_pVirData == null)
				{
					return -1;
				}
				return Module1.getNumScanEvents ((Module1.getVirtualDeviceDescriptor (m_pVirData)));
			}
		}
		public unsafe int StatusLogEntriesCount
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				if (null == m_pVirData)
				{
					return -1;
				}
				return Module1.numberOfStatusLogRecords ((Module1.getVirtualDeviceDescriptor (m_pVirData)));
			}
		}
		public unsafe int ErrorLogEntriesCount
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				if( null == m_pVirData) {
					 return -1;
				}
				return Module1.numErrorLogRecords( (Module1.getVirtualDeviceDescriptor( m_pVirData)));

			}
		}
		/// <summary>
		/// Needs an MS view as well as a selected device, so a selected UV device gives -1.
		/// </summary>
		public unsafe int TuneDataCount
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				if (m_pVirData == null)
				{
					return -1;
				}
				CVirtualMS* pVirtualMS = m_pVirMS;
				if (null == pVirtualMS)
				{
					return -1;
				}
				return Module1.numTuneRecords ((Module1.getVirtualDeviceDescriptor ((CVirtualData*)pVirtualMS)));
			}
		}
		/// <summary>
		/// Resolution from the selected device's descriptor; 0.0 is the sentinel here, not -1.
		/// </summary>
		public unsafe double MassResolution
		{
			get
			{
				if (null == m_pRawfile)
				{
					return 0.0;
				}
				if (null == m_pVirData)
				{
					return 0.0;
				}
				return Module1.massResolution ((Module1.getVirtualDeviceDescriptor (m_pVirData)));
			}
		}
		public unsafe double ExpectedRuntime
		{
			get
			{
				if (null == m_pRawfile)
				{
					return 0.0;
				}
				if (null == m_pVirData)
				{
					return 0.0;
				}
				return Module1.expectedRunTime ((Module1.getVirtualDeviceDescriptor (m_pVirData)));
			}
		}
		public unsafe int TrailerExtraCount
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				if (m_pVirData == null)
				{
					return -1;
				}
				CVirtualMS* pVirtualMS = m_pVirMS;
				if (null == pVirtualMS)
				{
					return -1;
				}
				return Module1.numTrailerRecords ((Module1.getVirtualDeviceDescriptor ((CVirtualData*)pVirtualMS)));
			}
		}
		/// <summary>
		/// Taken from the run header of the selected device. An inverted range reads as 0.0:
		/// minimum 50 and maximum 0 give 0.0 for both LowMass and HighMass.
		/// </summary>
		public unsafe double LowMass
		{
			get
			{
				if (null == m_pRawfile)
				{
					return 0.00;
				}
				if (null == m_pVirData)
				{
					return 0.0;
				}
				runheader* pRunHeader = Module1.getRunheaderFromDescriptor  (Module1.getVirtualDeviceDescriptor (m_pVirData));
				if (pRunHeader->MassRangeMax < pRunHeader->MassRangeMin)
				{
					return 0.00;
				}
				return pRunHeader->MassRangeMin;
			}
		}
		public unsafe double HighMass
		{
			get
			{
				if (null == m_pRawfile)
				{
					return 0.00;
				}
				if (null == m_pVirData)
				{
					return 0.00;
				}
				runheader* pRunHeader = Module1.getRunheaderFromDescriptor( (Module1.getVirtualDeviceDescriptor (m_pVirData)));
				if (pRunHeader->MassRangeMax < pRunHeader->MassRangeMin)
				{
					return 0.00;
				}
				return pRunHeader->MassRangeMax;
			}
		}
		/// <summary>
		/// Same rule for the time range: if TimeRangeMax is below TimeRangeMin, both StartTime and
		/// EndTime are 0.0.
		/// </summary>
		public unsafe double StartTime
		{
			get
			{
				if (null == m_pRawfile)
				{
					return 0.00;
				}
				if (null == m_pVirData)
				{
					return 0.00;
				}
				runheader* pRunHeader = Module1.getRunheaderFromDescriptor( Module1.getVirtualDeviceDescriptor (m_pVirData));
				if (pRunHeader->TimeRangeMax < pRunHeader->TimeRangeMin)
				{
					return 0.00;
				}
				return pRunHeader->TimeRangeMin;
			}
		}
		public unsafe double EndTime
		{
			get
			{
				if (null == m_pRawfile)
				{
					return 0.00;
				}
				if (null == m_pVirData)
				{
					return 0.00;
				}
				runheader* pRunHeader = Module1.getRunheaderFromDescriptor(Module1.getVirtualDeviceDescriptor(m_pVirData));
				if (pRunHeader->TimeRangeMax < pRunHeader->TimeRangeMin)
				{
					return 0.00;
				}
				return pRunHeader->TimeRangeMax;
			}
		}
		/// <summary>
		/// -1 when the run header's last spectrum is below its first. Example: first 1 and last 0
		/// (no scans) give -1 here and in LastSpectrum.
		/// </summary>
		public unsafe int FirstSpectrum
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				if (null == m_pVirData)
				{
					return -1;
				}
				runheader* pRunHeader = Module1.getRunheaderFromDescriptor ( Module1.getVirtualDeviceDescriptor (m_pVirData));
				int returnInt;
				returnInt = pRunHeader->FirstSpectrum;
				if (pRunHeader->LastSpectrum < returnInt)
				{
					return -1;
				}
				return returnInt;
			}
		}
		public unsafe int LastSpectrum
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				if (null == m_pVirData)
				{
					return -1;
				}
				runheader* pRunHeader = Module1.getRunheaderFromDescriptor ( Module1.getVirtualDeviceDescriptor (m_pVirData));
				int returnInt;
				returnInt = pRunHeader->LastSpectrum;
				if (returnInt < pRunHeader->FirstSpectrum )
				{
					return -1;
				}
				return returnInt;
			}
		}
		/// <summary>
		/// Builds a scan-event view over the selected MS device; null unless one is selected.
		/// </summary>
		public unsafe MsScanEvents ScanEvents
		{
			get
			{
				if (null == m_pRawfile)
				{
					return null;
				}
				CVirtualMS* pVirtualMS = m_pVirMS;
				if (null == pVirtualMS)
				{
					return null;
				}
				return new MsScanEvents(pVirtualMS);
			}
		}
		/// <summary>
		/// Looks up the device by type and 1-based number without changing the current selection.
		/// Each label is copied into a managed string. An empty array is returned when the device
		/// is not found or has no labels.
		/// </summary>
		public unsafe string[] GetInstrumentChannelLabels(InstrumentType virtualDeviceType, int instrumentNumber)
		{
			string[] labels = new string[]{ };
			CVirtualData * pVVDI = Module1.getVirtualDeviceInfo (m_pRawfile, (VirtualDeviceType)virtualDeviceType, instrumentNumber);
			if (null != pVVDI)
			{
				CInstID * idNative = Module1.getVirtualDeviceID (pVVDI);
				int instrumentChannelLabelLength = Module1.getInstIDInstrumentChannelLabelLength (idNative);  // Number of strings
				if (0 < instrumentChannelLabelLength)
				{
					labels = new string[instrumentChannelLabelLength];

					for (int i = 0; i < instrumentChannelLabelLength; i++)
					{
						labels[i] = new string(Module1.GetString16 (Module1.getInstIDInstrumentChannelLabel(idNative, (short)i)));
					}
				}
			}
			return labels;
		}
		/// <summary>
		/// Accepts a time within the run's time range, with a margin of 1e-5 at each end. Example:
		/// range 0.0 to 30.0 accepts 30.000005 but gives -1 for 30.0001. The range comes from the
		/// file's run header (getRunheader), not from the selected device's descriptor.
		/// </summary>
		public unsafe int ScanNumberFromRT(double forRT)
		{
			if (null == m_pRawfile)
			{
				return -1;
			}
			if (m_pVirData == null)
			{
				return -1;
			}
			runheader* pRunHeader = Module1.getRunheader ( m_pRawfile );
			if (!((forRT - pRunHeader->TimeRangeMin) < -0.00001) && !((forRT - pRunHeader->TimeRangeMax) > 0.00001))
			{
				return Module1.scanNumberFromRT(m_pRawfile, forRT);
			}
			return -1;
		}
		/// <summary>
		/// The scan number must lie within the file's run-header scan range. A number outside it,
		/// including the -1 from a failed ScanNumberFromRT, gives null.
		/// </summary>
		public unsafe ScanData GetScanFromScanNumber(int scanNumber, ScanStats stats)
		{
			if (null == m_pRawfile)
			{
				return null;
			}
			if (m_pVirData == null)
			{
				return null;
			}
			if (scanNumber >=Module1.getRunheader (m_pRawfile)->FirstSpectrum && scanNumber <= Module1.getRunheader (m_pRawfile)->LastSpectrum)
			{
				return this.GetScanData(scanNumber, stats);
			}
			return null;
		}
		/// <summary>
		/// A time outside the run makes ScanNumberFromRT give -1, and the range check in
		/// GetScanFromScanNumber then normally turns that into null.
		/// </summary>
		public ScanData GetScanFromRT(double forRT, ScanStats stats)
		{
			return this.GetScanFromScanNumber(this.ScanNumberFromRT(forRT), stats);
		}
		/// <summary>
		/// Flattens the peaks of all segments of the scan into one ScanData: position from the
		/// double at offset 8 of each 32-byte peak, intensity from offset 0, and flag bits 0 to 6
		/// of the byte at offset 24, which have the PeakOptions values. A segment with no peak
		/// buffer is skipped, so its slots stay 0 at the tail. stats, when given, is filled from the
		/// scan index: the UV layout for UV-type devices, the MS layout otherwise. Null when the
		/// scan cannot be read.
		/// </summary>
		private unsafe ScanData GetScanData(int scanNumber, ScanStats stats)
		{
			// Null from the native reader, for a scan the file does not have, gives a null result.
			CRawScan* pRawScan = Module1.getScan(m_pRawfile, scanNumber);
			if (null == pRawScan)
			{
				return null;
			}
			// The first pass adds up the peaks of every segment, so ScanData can be allocated once
			// at its full size before any peak is copied.
			int segments = Module1.CRawScan_GetNSegments(pRawScan);
			int totalPeaks = 0;
			for (int segment = 0; segment < segments; segment++)
			{
				totalPeaks += Module1.CRawScan_GetNPeaks(pRawScan, segment);
			}
			ScanData scanData = new ScanData(totalPeaks);
			scanData.ScanNumber = scanNumber;
			int index = 0;
			for (int segment = 0; segment < segments; segment++)
			{
				int count = Module1.CRawScan_GetNPeaks(pRawScan, segment);
				_fi_data_peak* pPeak = Module1.CRawScan_GetPeaks(pRawScan, segment);
				if (null == pPeak)
				{
					continue;
				}
				// index carries on across segments. Example: segments of 3 and 2 peaks fill slots
				// 0 to 2 and then 3 to 4.
				for (int i = 0; i < count; i++)
				{
					scanData.PositionsArray[index] = *(double*)((nint)pPeak + 8);
					scanData.IntensitiesArray[index] = *(double*)pPeak;
					scanData.FlagsArray[index] = (PeakOptions)(*(byte*)((nint)pPeak + 24) & 0x7F);
					index++;
					// Moves on by the 32-byte peak size. The mask 0x7F keeps flag bits 0 to 6 and
					// drops bit 7.
					pPeak = (_fi_data_peak*)((nint)pPeak + 32);
				}
			}
			if (null != stats)
			{
				// m_pVirUV is set by SelectInstrument for the MassSpecAnalog, Analog, PDA and UV
				// types, so those use the UV scan index. When the native UV index is null, stats
				// is left as it was.
				if (null != m_pVirUV)
				{
					_fi_uv_scan_index* pUVIndex = Module1.CVirtualUV_GetScanIndex(m_pVirUV, scanNumber);
					if (null != pUVIndex)
					{
						stats.FromIndex(pUVIndex);
					}
				}
				else
				{
					stats.FromIndex(Module1.CRawScan_GetScanIndex(pRawScan));
				}
			}
			return scanData;
		}
		/// <summary>
		/// Inside the run header's scan range this is the negation of IsProfileScanFromScanNumber.
		/// Outside it both methods return false, so a false from one does not prove the other is
		/// true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsCentroidScanFromScanNumber(int scanNumber)
		{
			if (null == m_pRawfile)
			{
				return false;
			}
			if (m_pVirData == null)
			{
				return false;
			}
			if (scanNumber >= Module1.getRunheader(m_pRawfile)->FirstSpectrum && scanNumber <= Module1.getRunheader(m_pRawfile)->LastSpectrum)
			{
				return !IsProfileScanFromScanNumber(scanNumber);
			}
			return false;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsProfileScanFromScanNumber(int scanNumber)
		{
			if (null == m_pRawfile)
			{
				return false;
			}
			if (m_pVirData == null)
			{
				return false;
			}
			if (scanNumber >= Module1.getRunheader(m_pRawfile)->FirstSpectrum && scanNumber <= Module1.getRunheader(m_pRawfile)->LastSpectrum)
			{
				// A scan whose packet type is not a centroid type is a profile scan. Out-of-range
				// scans report false.
				return 1 != Module1.IsCentroidScan(Module1.getPacketType(m_pRawfile, scanNumber));
			}
			return false;
		}
		/// <summary>
		/// Covers the whole run; -1 for both ends is the whole-run value of the three-argument
		/// overload.
		/// </summary>
		public ChromatogramData GetChromatogramData(ChromatogramSettings[] settings)
		{
			return this.GetChromatogramData(settings, -1, -1);
		}
		/// <summary>
		/// One trace per settings entry over the scans startScan to endScan; -1 for both means the
		/// whole run.
		/// </summary>
		public unsafe ChromatogramData GetChromatogramData(ChromatogramSettings[] settings, int startScan, int endScan)
		{
			if (null == m_pRawfile)
			{
				return null;
			}
			if (m_pVirData == null)
			{
				return null;
			}
			// One trace slot per settings entry; each slot's arrays are sized later by
			// SetReadingCount.
			ChromatogramData data = new ChromatogramData(settings.Length);
			for (int i = 0; i < settings.Length; i++)
			{
				ChromatogramSettings setting = settings[i];
				int rangeCount = setting.MassRangeCount;
				// The mass ranges are copied into parallel low and high arrays so they can be
				// pinned and passed natively. A setting with no ranges passes a count of 0.
				double[] lows = new double[rangeCount];
				double[] highs = new double[rangeCount];
				for (int r = 0; r < rangeCount; r++)
				{
					lows[r] = setting.GetMassRange(r).Low;
					highs[r] = setting.GetMassRange(r).High;
				}
				// Without a filter every scan counts.
				using (FilterPointer filter = new FilterPointer())
				{
					if (setting.Filter != null)
					{
						// A native filter is constructed in newly allocated native memory and
						// handed to the FilterPointer. The using block disposes that FilterPointer
						// when the trace is done, and the managed filter's fields are then copied
						// into the native filter.
						filter.Reset(Module1.CFilter_Construct((CFilter*)Module1.@new(456u)));
						setting.Filter.ToCFilter(filter.Get());
					}
					CRawChro* pChro;
					// The range arrays are pinned only for the create call, which receives their
					// addresses.
					fixed (double* pLows = lows, pHighs = highs)
					{
						pChro = Module1.CRawChro_Create(m_pRawfile, (int)setting.Trace, filter.Get(), rangeCount, pLows, pHighs, setting.FragmentMass, setting.IncludeReference ? 1 : 0, startScan, endScan);
					}
					// The native reading count sizes this trace's arrays before they are pinned
					// and filled, so the copy below has room for every reading.
					int count = Module1.CRawChro_GetNumReadings(pChro);
					data.SetReadingCount(i, count);
					fixed (double* pPositions = data.PositionsArray[i], pIntensities = data.IntensitiesArray[i], pBasePeaks = data.BasePeaksArray[i])
					{
						fixed (int* pScans = data.ScanNumbersArray[i])
						{
							Module1.CRawChro_GetReadings(pChro, pPositions, pIntensities, pScans, pBasePeaks);
						}
					}
					// The native chromatogram is deleted before the delay is applied, so the shift
					// acts only on the managed copy.
					Module1.scalar_deleting_destructor(pChro, 1u);
					// The positions are the retention times shifted by the trace's delay.
					for (int j = 0; j < count; j++)
					{
						// Example: a delay of 0.5 moves a reading at 2.0 to 2.5.
						data.PositionsArray[i][j] += setting.DelayInMin;
					}
				}
			}
			return data;
		}
		/// <summary>
		/// Typed values of every status-log field at the record found for the time, in a collection
		/// sized by the status-log header's field count. Null when closed, with no device selected,
		/// for a time outside the run, or when no record is found.
		/// </summary>
		public unsafe GenericDataItemCollection GetStatusLogDataBlockForRT(double forRT)
		{
			if (null == m_pRawfile)
			{
				return null;
			}
			if (m_pVirData == null)
			{
				return null;
			}
			if (!((forRT - Module1.getRunheader(m_pRawfile)->TimeRangeMin) < -0.00001) && !((forRT - Module1.getRunheader(m_pRawfile)->TimeRangeMax) > 0.00001))
			{
				GenericDataItemCollection sld = new GenericDataItemCollection(Module1.getNumberFields (Module1.getStatusLogHeader (m_pVirData)));
				double outRT = 0.0;
				if (!this.GetStatusLogDataForRT(forRT, DataBlockItemType.All, sld, ref outRT))
				{
					return null;
				}
				else
					return sld;
			}
			return null;
		}
		/// <summary>
		/// One field by 0-based index, with its value as text. When returnNumericStringOnly is set,
		/// a value such as "12.5" is returned but "On" gives null, as IsStringNumeric decides.
		/// </summary>
		public unsafe StatusLogData GetStatusLogForRT(double forRT, int fieldIndex, [MarshalAs(UnmanagedType.U1)] bool returnNumericStringOnly)
		{
			string val = null;
			double rt = 0.0;
			string lab = null;
			if (null == m_pRawfile)
			{
				return null;
			}
			if (m_pVirData == null)
			{
				return null;
			}
			if (!((forRT - Module1.getRunheader(m_pRawfile)->TimeRangeMin) < -0.00001) && !((forRT - Module1.getRunheader(m_pRawfile)->TimeRangeMax) > 0.00001))
			{
				int numFields = Module1.getNumberFields (Module1.getStatusLogHeader (m_pVirData));
				if ((0 != numFields) && (0 <= fieldIndex) && (numFields > fieldIndex))
				{
					if (!this.GetStatusLogDataForRT(forRT, DataBlockItemType.All, fieldIndex, ref lab, ref val, ref rt))
					{
						return null;
					}
					if (returnNumericStringOnly && (!IsStringNumeric(val)))
					{
						return null;
					}
					else
					{
						StatusLogData sld = new StatusLogData(1);
						sld.LabelsArray[0] = lab;
						sld.ValuesArray[0] = val;
						sld.RT = rt;
						return sld;
					}
				}
				return null;
			}
			return null;
		}
		/// <summary>
		/// All fields as text, with the record's own retention time in RT; the time range checks
		/// match GetStatusLogDataBlockForRT.
		/// </summary>
		public unsafe StatusLogData GetStatusLogForRT(double forRT)
		{
			if (null == m_pRawfile)
			{
				return null;
			}
			if (m_pVirData == null)
			{
				return null;
			}
			if (!((forRT - Module1.getRunheader(m_pRawfile)->TimeRangeMin) < -0.00001) && !((forRT - Module1.getRunheader(m_pRawfile)->TimeRangeMax) > 0.00001))
			{
				StatusLogData sld = new StatusLogData(Module1.getNumberFields( Module1.getStatusLogHeader (m_pVirData)));
				double outRT = 0.0;
				if (!this.GetStatusLogDataForRT(forRT, DataBlockItemType.All, sld.LabelsArray, sld.ValuesArray, ref outRT))
				{
					return null;
				}
				else
				{
					sld.RT = outRT;
					return sld;
				}
			}
			return null;
		}
		/// <summary>
		/// Returns 0, not -1, when closed or when nothing is selected.
		/// GetStatusLogRangeForFieldIndex relies on it for its end check and its default end.
		/// </summary>
		public unsafe int GetStatusLogCount()
		{
			if (null != m_pRawfile && null != m_pVirData)
			{
				return Module1.getLogRecordCount(m_pVirData);
			}
			return 0;
		}
		/// <summary>
		/// Inclusive range of 0-based log records for one field. An end of -1 means the last
		/// record. If any record fails, including the numeric-only filter, the whole result is
		/// null.
		/// </summary>
		public unsafe StatusLogData[] GetStatusLogRangeForFieldIndex(int logIndexStart, int logIndexEnd, int fieldIndex, [MarshalAs(UnmanagedType.U1)] bool returnNumericStringOnly)
		{
			if (null != m_pRawfile && null != m_pVirData)
			{
				// An explicit end must not come before the start and must be below the record
				// count. Example: with 10 records, end 10 gives null and end 9 is accepted.
				if (-1 != logIndexEnd)
				{
					if (logIndexStart > logIndexEnd)
					{
						return null;
					}
					else
						if (logIndexEnd >= GetStatusLogCount())
						{
							return null;
						}
				}
				if ((0 <= logIndexStart) && (0 <= fieldIndex))
				{
					int numFields = Module1.getNumberFields (Module1.getStatusLogHeader (m_pVirData));
					if ((0 != numFields) && (numFields > fieldIndex))
					{
						int totCount;
						if (-1 == logIndexEnd)
						{
							totCount = (GetStatusLogCount() - 1);
						}
						else
						{
							totCount = logIndexEnd;
						}
						// The array is sized before the range check below. Example: start 3 and
						// end 5 give 3 entries. If the log is empty and end is -1, totCount is -1,
						// so start 0 gives a zero-length array and the loop does not run; so does
						// any start past the last record.
						StatusLogData[] slda = new StatusLogData[Math.Max(totCount - logIndexStart + 1, 0)];
						if (logIndexStart <= totCount)
						{
							int i = 0;
							StatusLogData sl;
							while (i + logIndexStart <= totCount)
							{
								sl = GetStatusLogForLogIndex(i + logIndexStart, fieldIndex, returnNumericStringOnly);
								if (null == sl)
								{
									return null;
								}
								// Each entry is a new one-field StatusLogData holding the label,
								// value and retention time of that record.
								slda[i] = new StatusLogData(1);
								slda[i].LabelsArray[0] = sl.LabelsArray[0];
								slda[i].ValuesArray[0] = sl.ValuesArray[0];
								slda[i].RT = sl.RT;
								i++;
							}
						}
						return slda;
					}
					return null;
				}
				return null;
			}
			return null;
		}
		/// <summary>
		/// The log index is not checked here; GetStatusLogDataForLogIndex checks it and gives
		/// false, and so null, for an index outside the log.
		/// </summary>
		public unsafe StatusLogData GetStatusLogForLogIndex(int logIndex, int fieldIndex, [MarshalAs(UnmanagedType.U1)] bool returnNumericStringOnly)
		{
			string val = null;
			double rt = 0.0;
			string lab = null;
			if (null != m_pRawfile)
			{
				if (null != m_pVirData)
				{
					int numFields = Module1.getNumberFields (Module1.getStatusLogHeader (m_pVirData));
					if ((0 != numFields) && (0 <= fieldIndex) && (numFields > fieldIndex))
					{
						if (!this.GetStatusLogDataForLogIndex(logIndex, DataBlockItemType.All, fieldIndex, ref lab, ref val, ref rt))
						{
							return null;
						}
						if (returnNumericStringOnly && (!IsStringNumeric(val)))
						{
							return null;
						}
						else
						{
							StatusLogData sld = new StatusLogData(1);
							sld.LabelsArray[0] = lab;
							sld.ValuesArray[0] = val;
							sld.RT = rt;
							return sld;
						}
					}
					return null;
				}
			}
			return null;
		}
		/// <summary>
		/// Labels only. The values array is passed as null, so the helper fills no values.
		/// </summary>
		public unsafe StatusLogLabels GetStatusLogLabelsForRT(double forRT)
		{
			if (null == m_pRawfile)
			{
				return null;
			}
			if (m_pVirData == null)
			{
				return null;
			}
			if (!((forRT - Module1.getRunheader(m_pRawfile)->TimeRangeMin) < -0.00001) && !((forRT - Module1.getRunheader(m_pRawfile)->TimeRangeMax) > 0.00001))
			{
				StatusLogLabels slf = new StatusLogLabels(Module1.getNumberFields( Module1.getStatusLogHeader (m_pVirData)));
				double outRT = 0.0;
				if (!this.GetStatusLogDataForRT(forRT, DataBlockItemType.Labels, slf.LabelsArray, null, ref outRT))
				{
					return null;
				}
				else
				{
					slf.RT = outRT;
					return slf;
				}
			}
			return null;
		}
		/// <summary>
		/// Needs a selected MS device. The scan range comes from that device's run header. Null
		/// when the file has no trailer values, when the header has no fields, or when the scan has
		/// no trailer record.
		/// </summary>
		public unsafe GenericDataItemCollection GetTrailerExtraDataBlockForScanNumber(int scanNumber)
		{
			if (null == m_pRawfile)
			{
				return null;
			}
			if (m_pVirData == null)
			{
				return null;
			}
			CVirtualMS* pVirtualMS = m_pVirMS;
			if (null == pVirtualMS)
			{
				return null;
			}
			runheader* pRunHeader = Module1.getVirtualDataRunheader ((CVirtualData*)pVirtualMS);
			if (scanNumber >= pRunHeader->FirstSpectrum && scanNumber <= pRunHeader->LastSpectrum)
			{
				if (Module1.isTrailerExtraValuesPresent ((pVirtualMS)) == 0)
				{
					return null;
				}
				CGenericDataHeader* trailerHeaderNative = Module1.getTrailerDataHeaderInformation ((pVirtualMS));
				int numFields = Module1.getNumberFields (trailerHeaderNative);
				if (numFields <= 0)
				{
					return null;
				}
				void* trailerNative = Module1.getTrailerData ((pVirtualMS), scanNumber);
				if (trailerNative == null)
				{
					return null;
				}
				GenericDataItemCollection tc = new GenericDataItemCollection(numFields);
				if (!DataBlockToGenericDataItemCollection(trailerHeaderNative, trailerNative, DataBlockItemType.All, tc))
				{
					return null;
				}
				else
				{
					return tc;
				}
			}
			return null;
		}
		/// <summary>
		/// The label is matched by GetValueForLabel, which ignores surrounding white space and a
		/// trailing colon. An empty label, a scan out of range or an unmatched label gives null.
		/// </summary>
		public unsafe object GetTrailerExtraValueForScanNumber(int scanNumber, string label)
		{
			object val = null;
			if (null == m_pRawfile)
			{
				return null;
			}
			if (m_pVirData == null)
			{
				return null;
			}
			CVirtualMS* pVirtualMS = m_pVirMS;
			if (null == pVirtualMS)
			{
				return null;
			}
			if (Module1.isTrailerExtraValuesPresent ((pVirtualMS)) == 0)
			{
				return null;
			}
			runheader* pRunHeader = Module1.getVirtualDataRunheader ((CVirtualData*)pVirtualMS);
			if ((label.Length != 0) && (scanNumber >= pRunHeader->FirstSpectrum && scanNumber <= pRunHeader->LastSpectrum))
			{
				void* trailerNative = Module1.getTrailerData ((pVirtualMS), scanNumber);
				if (trailerNative == null)
				{
					return null;
				}
				else if (!GetValueForLabel(Module1.getTrailerDataHeaderInformation((pVirtualMS)), trailerNative,
										   label, ref val))
				{
					return null;
				}
				else
				{
					return val;
				}
			}
			return null;
		}
		/// <summary>
		/// index is 0-based and is checked against NumberOfTuneData in the MS device's run header.
		/// Tune records are decoded like trailer records.
		/// </summary>
		public unsafe GenericDataItemCollection GetTuneDataBlock(int index)
		{
			if (null == m_pRawfile)
			{
				return null;
			}
			CVirtualMS* pVirtualMS = m_pVirMS;
			if (null == pVirtualMS)
			{
				return null;
			}
			if (Module1.isTuneDataExtraValuesPresent ( (pVirtualMS)) == 0)
			{
				return null;
			}
			if (index >= 0 && index < Module1.getVirtualDataRunheader ((CVirtualData*)pVirtualMS)->NumberOfTuneData)
			{
				CGenericDataHeader* trailerHeaderNative = Module1.getTuneDataHeaderInformation ((pVirtualMS));
				int numFields = Module1.getNumberFields (trailerHeaderNative);
				if (numFields <= 0)
				{
					return null;
				}
				void* trailerNative = Module1.getTuneData ((pVirtualMS), index);
				if (trailerNative == null)
				{
					return null;
				}
				GenericDataItemCollection tc = new GenericDataItemCollection(numFields);
				if (!DataBlockToGenericDataItemCollection(trailerHeaderNative, trailerNative, DataBlockItemType.All, tc))
				{
					return null;
				}
				else
				{
					return tc;
				}
			}
			return null;
		}
		/// <summary>
		/// Same label matching as GetTrailerExtraValueForScanNumber, applied to the tune record at
		/// the 0-based index.
		/// </summary>
		public unsafe object GetTuneDataValue(int index, string label)
		{
			object val = null;
			if (null == m_pRawfile)
			{
				return null;
			}
			CVirtualMS* pVirtualMS = m_pVirMS;
			if (null == pVirtualMS)
			{
				return null;
			}
			if (Module1.isTuneDataExtraValuesPresent ((pVirtualMS)) == 0)
			{
				return null;
			}
			if ((label.Length != 0) && (index >= 0 && index < Module1.getVirtualDataRunheader ((CVirtualData*)pVirtualMS)->NumberOfTuneData))
			{
				void* trailerNative = Module1.getTuneData ((pVirtualMS), index);
				if (trailerNative == null)
				{
					return null;
				}
				else if (!GetValueForLabel(Module1.getTuneDataHeaderInformation ((pVirtualMS)), trailerNative,
										   label, ref val))
				{
					return null;
				}
				else
				{
					return val;
				}
			}
			return null;
		}
		/// <summary>
		/// Both accessors act only on a selected MS device. Without one, get gives false and set
		/// does nothing.
		/// </summary>
		public unsafe bool IncludeReferenceAndExceptionData
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				CVirtualMS* pVirtualMS =  m_pVirMS;
				if (null != pVirtualMS)
				{
					if (1 == Module1.isReferenceExceptionIncluded ((pVirtualMS)))
					{
						return true;
					}
					return false;
				}
				return false;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				CVirtualMS* pVirtualMS = m_pVirMS;
				if (null != pVirtualMS)
				{
					Module1.setReferenceExceptionIncluded ((pVirtualMS), value ? 1 : 0);
				}
			}
		}
		/// <summary>
		/// Reads the label peaks through GetRawScan, so the scan number must lie in the selected
		/// device's FirstSpectrum to LastSpectrum range.
		/// </summary>
		public LabelData GetLabelData(int scanNumber)
		{
			return this.GetLabelData(scanNumber, false);
		}
		/// <summary>
		/// The label peaks of the scan, or null when the scan is out of range or has no label
		/// buffer. The flag has no effect here.
		/// </summary>
		private LabelData GetLabelData(int scanNumber, [MarshalAs(UnmanagedType.U1)] bool reserved)
		{
			RawScan rawScan = this.GetRawScan(scanNumber);
			if (rawScan == null)
			{
				return null;
			}
			return rawScan.GetLabelData();
		}
		/// <summary>
		/// Returns 0 when no method is embedded, a check made before the version check. Returns -1
		/// when closed, for a version below 25, or when there is no method storage.
		/// </summary>
		public unsafe int InstMethodsCount
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}

				if (0 == Module1.isInstrumentMethodEmbedded ( Module1.getFileInfo (m_pRawfile)))
				{
					return 0;
				}

				// Instrument methods are supported only beginning with version 25 of the Raw
				// file format.
				if (Module1.versionNumber ( Module1.BaseIOToIPreference ((CBaseIO*)m_pRawfile)) < 25)
				{
					return -1;
				}

				CMethodStg* pMethodStorage =  Module1.getInstrumentMethod (Module1.getMethodContainer (m_pRawfile));
				if (null == pMethodStorage)
				{
					return -1;
				}

				// Open the method storage
				Module1.readInstrumentMethodInformation (pMethodStorage);

				// Return number of instrument methods
				return Module1.getMethodInformation (pMethodStorage)->InstrumentMethodCount;
			}
		}
		/// <summary>
		/// Hands both native file pointers to the native copy and returns true when it reports
		/// non-zero. A null inputFile gives false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CopyInstrumentMethod(RawFile inputFile)
		{
			if (inputFile == null)
			{
				return false;
			}
			return 0 != Module1.copyInstrumentMethod (m_pRawfile, inputFile.m_pRawfile);
		}
		public unsafe int InstChannelLabelsCount
		{
			get
			{
				if (null == m_pRawfile)
				{
					return -1;
				}
				if (null == m_pVirData)
				{
					return -1;
				}
				return Module1.getInstIDInstrumentChannelLabelLength( Module1.getVirtualDeviceID (m_pVirData));
			}
		}
		/// <summary>
		/// A new InstID wrapper around the selected device's ID; null when closed or nothing is
		/// selected.
		/// </summary>
		public unsafe InstID GetInstID()
		{
			InstID instID = null;
			if (null == m_pRawfile)
			{
				return instID;
			}
			if (null == m_pVirData)
			{
				return instID;
			}
			return new InstID( Module1.getVirtualDeviceID (m_pVirData));
		}
		public unsafe bool IsThereMSData
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (null == this.m_pRawfile)
				{
					return false;
				}
				return 1 == Module1.isMsFile( m_pRawfile );
			}
		}
		public unsafe bool HasExperimentMethod
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (null == m_pRawfile)
				{
					return false;
				}
				return 1 == Module1.isInstrumentMethodEmbedded ( Module1.getFileInfo (m_pRawfile));
			}
		}
		/// <summary>
		/// Only acts on a file that is in acquisition. With a device selected, the device's type
		/// and number are remembered, every pointer is cleared, the file pointer is restored, the
		/// view is remapped and the same device is selected again. Without a device, it returns the
		/// remap result alone.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RefreshViewOfFile()
		{
			bool ret = false;
			// This takes the static LockObject that Close uses, so a concurrent Close cannot
			// delete the native file while it is remapped and the instrument selected again.
			Monitor.Enter(LockObject);
			try
			{
				if (null != m_pRawfile)
				{
					if (0 == Module1.isInAcquisition( Module1.getFileInfo(m_pRawfile)))
					{
						return false;
					}

					CVirtualData *pVD = m_pVirData;
					if (null != pVD)
					{
						CRawfile* pRawfile = m_pRawfile;
						InstrumentType deviceType = (InstrumentType)Module1.virtualDeviceType( (Module1.getVirtualDeviceDescriptor (pVD)));
						int instrumentIndex = Module1.selectedInstrument ( m_pRawfile, (int)deviceType,( Module1.virtualDeviceTypeIndex ( Module1.getVirtualDeviceDescriptor (m_pVirData))));
						// InitializePointers also clears m_pRawfile, so the next line restores it.
						// If the remap fails, the device pointers stay null and the device readers
						// return sentinels until a device is selected again.
						this.InitializePointers();
						m_pRawfile = pRawfile;
						if (0 == Module1.remapFileView(pRawfile))
						{
							return false;
						}
						else
						{
							// The result is that of reselecting the device, so a device missing
							// after the remap gives false.
							ret = SelectInstrument(deviceType,instrumentIndex);
						}
					}
					else
					{
						return 1 == Module1.remapFileView(m_pRawfile);
					}
				}
			}
			finally
			{
				Monitor.Exit(LockObject);
			}
			return ret;
		}
		/// <summary>
		/// Write-only. true saves the native changes and false aborts them, and either happens only
		/// for a file opened with Create.
		/// </summary>
		public unsafe bool ShouldSaveChanges
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (null != m_pRawfile && OpenFlag.Create == m_openFlag)
				{
					if (value)
					{
						Module1.saveChanges ((CBaseIO*)m_pRawfile);
					}
					else
					{
						Module1.abortChanges ((CBaseIO*)m_pRawfile);
					}
				}
			}
		}
		/// <summary>
		/// The error code is applied after the save, and only when it is above 0. It goes through
		/// the ErrorCode setter, so it reaches the native file only in Create mode.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Save([MarshalAs(UnmanagedType.U1)] bool inAcquisition, uint errorCode)
		{
			bool ret;
			if (null == m_pRawfile)
			{
				ret = false;
			}
			else
			{
				// Native 1 means success; any other value is reported as false.
				ret = Module1.saveRawFile (m_pRawfile, inAcquisition ? 1 : 0) == 1;
			}
			if (errorCode > 0)
			{
				ErrorCode = errorCode;
			}
			return ret;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Save([MarshalAs(UnmanagedType.U1)] bool inAcquisition)
		{
			if (null == m_pRawfile)
			{
				return false;
			}
			return Module1.saveRawFile (m_pRawfile, inAcquisition ? 1 : 0) == 1;
		}
		/// <summary>
		/// Count of instrument records of one type in the file info; -1 when closed.
		/// </summary>
		public unsafe int GetInstrumentCountOfType(InstrumentType type)
		{
			if (null == m_pRawfile)
			{
				return -1;
			}
			return Module1.getNumInstRecordsOfType ( Module1.getFileInfo (m_pRawfile), (VirtualDeviceType)type);
		}
		/// <summary>
		/// A new managed copy filled from the native autosampler info on each call; null when
		/// closed.
		/// </summary>
		public unsafe AutoSampler AutoSamplerInfo
		{
			get
			{
				AutoSampler asi;
				if (null == m_pRawfile)
				{
					return null;
				}
				CASInfo * asiNative = Module1.getAutoSamplerInfo (m_pRawfile);
				asi = new AutoSampler();
				if (asi != null)
				{
					asi.FromCASInfo(asiNative);
				}
				return asi;
			}
		}
		/// <summary>
		/// Writes the managed fields into the native autosampler info. It is refused for null
		/// input, a closed file or read-only mode.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool UpdateAutoSamplerInfo(AutoSampler autoSampler)
		{
			if (autoSampler== null)
			{
				return false;
			}
			if (null == m_pRawfile)
			{
				return false;
			}
			if (OpenFlag.ReadOnly == m_openFlag)
			{
				return false;
			}
			CASInfo * asiNative = Module1.getAutoSamplerInfo (m_pRawfile);
			autoSampler.ToCASInfo(asiNative);
			return true;
		}
		public unsafe void AbortChanges()
		{
			Module1.abortChanges ((CBaseIO*)m_pRawfile);
		}
		/// <summary>
		/// Asks the file for its MS device directly, without regard to the current selection; null
		/// when closed.
		/// </summary>
		public unsafe VirtualMS GetVirtualMS()
		{
			VirtualMS virtMS = null;
			if (null != m_pRawfile)
			{
				virtMS = new VirtualMS( Module1.getVirtualMS (m_pRawfile));
			}
			return virtMS;
		}
		/// <summary>
		/// Maps the detector type onto the native device type. AnyDetector, and any value not
		/// listed, map to InvalidDevice, which is also what the parameterless overload passes.
		/// </summary>
		public unsafe VirtualData GetVirtualDataObject(XcaliburDetectorType detectorType)
		{
			VirtualData vd = null;
			if (null != m_pRawfile)
			{
				VirtualDeviceType deviceType = VirtualDeviceType.InvalidDevice;
				switch (detectorType)
				{
					case XcaliburDetectorType.AnyDetector:
						deviceType = VirtualDeviceType.InvalidDevice;
						break;

					case XcaliburDetectorType.UV:
						deviceType = VirtualDeviceType.UV;
						break;

					case XcaliburDetectorType.PDA:
						deviceType = VirtualDeviceType.PDA;
						break;

					case XcaliburDetectorType.Analog:
						deviceType = VirtualDeviceType.Analog;
						break;

					case XcaliburDetectorType.ADC:
						deviceType = VirtualDeviceType.ADC;
						break;

					case XcaliburDetectorType.MS:
						deviceType = VirtualDeviceType.MS;
						break;

					case XcaliburDetectorType.ASAnalog:
						deviceType = VirtualDeviceType.ASAnalog;
						break;

					case XcaliburDetectorType.MSAnalog:
						deviceType = VirtualDeviceType.MSAnalog;
						break;

					case XcaliburDetectorType.XStatusDevice:
						deviceType = VirtualDeviceType.Status;
						break;
				}
				vd = new VirtualData( Module1.getVirtualData (m_pRawfile, deviceType));
			}
			return vd;
		}
		public unsafe VirtualData GetVirtualDataObject()
		{
			VirtualData vd = null;
			if (null != m_pRawfile)
			{
				vd = new VirtualData( Module1.getVirtualData (m_pRawfile, VirtualDeviceType.InvalidDevice));
			}
			return vd;
		}
		/// <summary>
		/// A new managed run header filled from the file's run header (getRunheader); null when
		/// closed.
		/// </summary>
		public unsafe RUNHEADERINFO GetRunHeader()
		{
			RUNHEADERINFO rhInfo = null;
			if (null != m_pRawfile)
			{
				rhInfo = new RUNHEADERINFO();
				rhInfo.FromRunHeaderInfo (Module1.getRunheader (m_pRawfile));
			}
			return rhInfo;
		}
		public unsafe RawFileInfo RawFileInfoObject()
		{
			RawFileInfo info = null;
			if (null != m_pRawfile)
			{
				info = new RawFileInfo (Module1.getFileInfo (m_pRawfile));
			}
			return info;
		}
		/// <summary>
		/// Native packet type of a scan; 0 when closed. IsProfileScanFromScanNumber classifies
		/// scans from this value.
		/// </summary>
		public unsafe int PacketType(int position)
		{
			int packetType = 0;
			if (null != m_pRawfile)
			{
				packetType = Module1.getPacketType (m_pRawfile, position);
			}
			return packetType;
		}
		public unsafe RawScan GetScan(int position)
		{
			RawScan rawScan = null;
			// FirstSpectrum and LastSpectrum return -1 when no file is open or no instrument is
			// selected, so position -1 passes this test. A scan the file does not have (getScan
			// gives null) then keeps the result null.
			if (position >= this.FirstSpectrum && position <= this.LastSpectrum)
			{
				CRawScan* pRawScan = null != m_pRawfile ? Module1.getScan ( m_pRawfile, position) : null;
				if (null != pRawScan)
				{
					rawScan = new RawScan( pRawScan);
				}
				return rawScan;
			}
			return rawScan;
		}
		/// <summary>
		/// Unlike ScanNumberFromRT, this applies no time-range check before the native lookup. 0
		/// when closed.
		/// </summary>
		public unsafe int FindScanPosition(double time)
		{
			int position = 0;
			if (null != m_pRawfile)
			{
				position = Module1.scanNumberFromRT(m_pRawfile, time);
			}
			return position;
		}
		/// <summary>
		/// Remaps under the shared lock, but unlike RefreshViewOfFile it does not check acquisition
		/// or touch the device pointers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ReMapViewOfFile()
		{
			bool remapped = false;
			Monitor.Enter(LockObject);
			try
			{
				if (null != m_pRawfile)
				{
					remapped  = 1 == Module1.remapFileView ( m_pRawfile);
				}
			}
			finally
			{
				Monitor.Exit(LockObject);
			}
			return remapped;
		}
		/// <summary>
		/// Same range check and native read as GetScan.
		/// </summary>
		public unsafe RawScan GetRawScan(int scanNumber)
		{
			RawScan rawScan = null;
			if (scanNumber >= this.FirstSpectrum && scanNumber <= this.LastSpectrum)
			{
				CRawScan* pRawScan = null != m_pRawfile ? Module1.getScan ( m_pRawfile, scanNumber) : null;
				if (null != pRawScan)
				{
					rawScan = new RawScan( pRawScan);
				}
			}
			return rawScan;
		}
		/// <summary>
		/// Passes 0 as the third native argument. -1 when closed.
		/// </summary>
		public unsafe int GetNextScanIndex(int currentPosition)
		{
			int nextIndex = -1;
			if (null != m_pRawfile)
			{
				nextIndex = Module1.getNextScanIndex ( m_pRawfile,currentPosition, 0);
			}
			return nextIndex;
		}
		/// <summary>
		/// -1.0 when closed; otherwise the native start time for that scan position.
		/// </summary>
		public unsafe double StartTimeOfScanPosition(int scanPosition)
		{
			double time = -1.0;
			if (null != m_pRawfile)
			{
				time = Module1.getStartTimeOfScanPosition( m_pRawfile, scanPosition);
			}
			return time;
		}
		/// <summary>
		/// Uses the same detector-to-device mapping as GetVirtualDataObject, then asks the native
		/// file for the index of that device number. -1 when closed.
		/// </summary>
		public unsafe int ControllerNumberToIndex(XcaliburDetectorType detectorType, int deviceNumber)
		{
			int index = -1;
			if (null != m_pRawfile)
			{
				VirtualDeviceType deviceType = VirtualDeviceType.InvalidDevice;
				switch (detectorType)
				{
					case XcaliburDetectorType.AnyDetector:
						deviceType = VirtualDeviceType.InvalidDevice;
						break;

					case XcaliburDetectorType.UV:
						deviceType = VirtualDeviceType.UV;
						break;

					case XcaliburDetectorType.PDA:
						deviceType = VirtualDeviceType.PDA;
						break;

					case XcaliburDetectorType.Analog:
						deviceType = VirtualDeviceType.Analog;
						break;

					case XcaliburDetectorType.ADC:
						deviceType = VirtualDeviceType.ADC;
						break;

					case XcaliburDetectorType.MS:
						deviceType = VirtualDeviceType.MS;
						break;

					case XcaliburDetectorType.ASAnalog:
						deviceType = VirtualDeviceType.ASAnalog;
						break;

					case XcaliburDetectorType.MSAnalog:
						deviceType = VirtualDeviceType.MSAnalog;
						break;

					case XcaliburDetectorType.XStatusDevice:
						deviceType = VirtualDeviceType.Status;
						break;
				}
				index = Module1.deviceIndex(m_pRawfile, deviceType, deviceNumber);
			}
			return index;
		}
		/// <summary>
		/// Exposes the native file pointer to other types in the assembly. It becomes null on
		/// Close.
		/// </summary>
		internal unsafe CRawfile* RawFilePointer
		{
			get
			{
				return m_pRawfile;
			}
		}
		/// <summary>
		/// The setter replaces only the MS view; m_pVirData and the native current device are left
		/// as they are.
		/// </summary>
		internal unsafe CVirtualMS* VirtualMSPointer
		{
			get
			{
				return m_pVirMS;
			}
			set
			{
				this.m_pVirMS = value;
			}
		}
		/// <summary>
		/// Clears the fields without deleting anything natively. RefreshViewOfFile calls it and
		/// then restores the file pointer itself.
		/// </summary>
		internal unsafe void InitializePointers()
		{
			this.m_pRawfile = null;
			this.m_pVirData = null;
			this.m_pVirUV = null;
			this.m_pVirMS = null;
		}
		/// <summary>
		/// User label index (0 to 4) of the file's own file info. Null when no file is open.
		/// </summary>
		public unsafe string GetUserLabel(int index)
		{
			if (null == m_pRawfile)
			{
				return null;
			}
			return new string(Module1.CRawfileInfo_GetUserLabel(Module1.getFileInfo(m_pRawfile), index));
		}
		/// <summary>
		/// Sets user label index (0 to 4) in the file's own file info; it is stored when the file
		/// is saved. Does nothing when no file is open.
		/// </summary>
		public unsafe void SetUserLabel(int index, string label)
		{
			if (null == m_pRawfile)
			{
				return;
			}
			// The unmanaged copy is freed right after the call, so the native side must copy the
			// text.
			IntPtr labelText = Marshal.StringToHGlobalUni(label);
			Module1.CRawfileInfo_SetUserLabel(Module1.getFileInfo(m_pRawfile), (char*)labelText.ToPointer(), index);
			Marshal.FreeHGlobal(labelText);
		}
		/// <summary>
		/// Copies user labels 0 to 4 from inputFile into this file by calling GetUserLabel and
		/// SetUserLabel for each index.
		/// </summary>
		internal void CopyUserLabels(RawFile inputFile)
		{
			for (int i = 0; i < 5; ++i)
			{
				SetUserLabel(i, inputFile.GetUserLabel(i));
			}
		}
		/// <summary>
		/// Null or empty gives false. Double.TryParse uses the current culture, so whether a value
		/// such as "1,5" counts as numeric depends on it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal bool IsStringNumeric(string val)
		{
			if (String.IsNullOrEmpty(val))
			{
				return false;
			}
			double tryVal;
			int tryInt;
			return Double.TryParse(val, out tryVal) || Int32.TryParse(val, out tryInt);
		}
		/// <summary>
		/// Decodes the value with DataItemToObject, then wraps it in a typed item chosen by the
		/// native type. Float and double items also carry the precision and the scientific-notation
		/// flag, and string items carry the item's precision value. A null data pointer, no data
		/// type, or a type not listed gives null.
		/// </summary>
		internal static unsafe BaseGenericDataItem DataItemToGenericDataItem(CGenericDataItem* item, void* data)
		{
			BaseGenericDataItem baseGenericDataItem;
			object val = null;
			if (data == null)
			{
				return null;
			}
			DataItemToObject(item, data, ref val);
			switch (Module1.getDataType( item))
			{
				case eGenericDataTypes.NODATATYPE:
					baseGenericDataItem = null;
					break;
				case eGenericDataTypes.CHARTYPE:
				// Both native char types become one CharDataItem whose value is kept as a string.
				case eGenericDataTypes.ASCIICHARTYPE:
					{
						CharDataItem cdi = new CharDataItem();
						cdi.DataType = GenericDataTypes.CHAR;
						cdi.ItemValue = Convert.ToString(val);
						baseGenericDataItem = cdi;
						break;
					}
				case eGenericDataTypes.BOOLEANTRUEFALSE:
					{
						BooleanDataItem bdi = new BooleanDataItem();
						bdi.DataType = GenericDataTypes.TRUEFALSE;
						bdi.ItemValue = Convert.ToBoolean(val);
						baseGenericDataItem = bdi;
						break;
					}
				case eGenericDataTypes.BOOLEANYESNO:
					{
						BooleanDataItem bdi1 = new BooleanDataItem();
						bdi1.DataType = GenericDataTypes.YESNO;
						bdi1.ItemValue = Convert.ToBoolean(val);
						baseGenericDataItem = bdi1;
						break;
					}
				case eGenericDataTypes.BOOLEANONOFF:
					{
						BooleanDataItem bdi2 = new BooleanDataItem();
						bdi2.DataType = GenericDataTypes.ONOFF;
						bdi2.ItemValue = Convert.ToBoolean(val);
						baseGenericDataItem = bdi2;
						break;
					}
				case eGenericDataTypes.SHORTTYPE:
					{
						ShortDataItem sdi = new ShortDataItem();
						sdi.DataType = GenericDataTypes.SHORT;
						sdi.ItemValue = Convert.ToInt16(val);
						baseGenericDataItem = sdi;
						break;
					}
				case eGenericDataTypes.USHORTTYPE:
					{
						UShortDataItem usdi = new UShortDataItem();
						usdi.DataType = GenericDataTypes.USHORT;
						usdi.ItemValue = Convert.ToUInt16(val);
						baseGenericDataItem = usdi;
						break;
					}
				case eGenericDataTypes.INTTYPE:
					{
						// The native int type is labelled LONG on the managed side, and the
						// unsigned int type is labelled ULONG.
						IntDataItem idi = new IntDataItem();
						idi.DataType = GenericDataTypes.LONG;
						idi.ItemValue = Convert.ToInt32(val);
						baseGenericDataItem = idi;
						break;
					}
				case eGenericDataTypes.UINTTYPE:
					{
						UIntDataItem uidi = new UIntDataItem();
						uidi.DataType = GenericDataTypes.ULONG;
						uidi.ItemValue = Convert.ToUInt32(val);
						baseGenericDataItem = uidi;
						break;
					}
				case eGenericDataTypes.FLOATTYPE:
					{
						FloatDataItem fdi = new FloatDataItem();
						fdi.DataType = GenericDataTypes.FLOAT;
						fdi.StringLengthOrPrecision = Module1.getDataPrecision(item);
						fdi.IsScientificNotation = Convert.ToBoolean(  Module1.getFloatDataIsSci( item));
						fdi.ItemValue = Convert.ToSingle(val);
						baseGenericDataItem = fdi;
						break;
					}
				case eGenericDataTypes.DOUBLETYPE:
					{
						DoubleDataItem ddi = new DoubleDataItem();
						ddi.DataType = GenericDataTypes.DOUBLE;
						ddi.StringLengthOrPrecision = Module1.getDataPrecision(item);
						ddi.IsScientificNotation = Convert.ToBoolean(  Module1.getFloatDataIsSci( item));
						ddi.ItemValue = Convert.ToDouble(val);
						baseGenericDataItem = ddi;
						break;
					}
				case eGenericDataTypes.STRINGTYPE:
					{
						StringDataItem sdi1 = new StringDataItem();
						sdi1.DataType = GenericDataTypes.STRING;
						sdi1.StringLengthOrPrecision = Module1.getDataPrecision(item);
						sdi1.ItemValue = Convert.ToString(val);
						baseGenericDataItem = sdi1;
						break;
					}
				case eGenericDataTypes.ASCIIZTYPE:
					{
						StringDataItem sdi2 = new StringDataItem();
						sdi2.DataType = GenericDataTypes.STRING;
						sdi2.StringLengthOrPrecision = Module1.getDataPrecision(item);
						sdi2.ItemValue = Convert.ToString(val);
						baseGenericDataItem = sdi2;
						break;
					}
				default:
					return null;
			}
			return baseGenericDataItem;
		}
		/// <summary>
		/// Decodes every field of the status-log record found for forRT (labels, values or both)
		/// into the collection, and returns the record's retention time in foundRT. False when the
		/// device has no record for that time.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool GetStatusLogDataForRT(double forRT, DataBlockItemType itemType, GenericDataItemCollection collection, ref double foundRT)
		{
			double recordRT = 0.0;
			// The native call returns the record for the time and writes that record's own
			// retention time into recordRT.
			byte* pRecord = (byte*)Module1.CVirtualData_GetStatusLogRecord(m_pVirData, forRT, &recordRT);
			if (null == pRecord)
			{
				return false;
			}
			foundRT = recordRT;
			return DataBlockToGenericDataItemCollection(Module1.getStatusLogHeader(m_pVirData), pRecord, itemType, collection);
		}
		/// <summary>
		/// Gives the label and the value, as text, of one field of the status-log record found for
		/// forRT, and the record's retention time in foundRT. False when the device has no record
		/// for that time.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool GetStatusLogDataForRT(double forRT, DataBlockItemType itemType, int fieldIndex, ref string label, ref string value, ref double foundRT)
		{
			double recordRT = 0.0;
			byte* pRecord = (byte*)Module1.CVirtualData_GetStatusLogRecord(m_pVirData, forRT, &recordRT);
			return StatusLogFieldOf(pRecord, recordRT, itemType, fieldIndex, ref label, ref value, ref foundRT);
		}
		/// <summary>
		/// Gives the label and/or the value, as text, of one field of a status-log record and the
		/// record's retention time; false when there is no record.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool StatusLogFieldOf(byte* pRecord, double recordRT, DataBlockItemType itemType, int fieldIndex, ref string label, ref string value, ref double foundRT)
		{
			if (null == pRecord)
			{
				return false;
			}
			// fieldIndex is not checked here; the public callers check it against the header's
			// field count first.
			CGenericDataHeader* pHeader = Module1.getStatusLogHeader(m_pVirData);
			CGenericDataItem* pItem = Module1.CGenericDataHeader_GetItem(pHeader, fieldIndex);
			if (DataBlockItemType.Values != itemType)
			{
				label = new string(Module1.CGenericDataItem_GetLabel(pItem));
			}
			if (DataBlockItemType.Labels != itemType)
			{
				// The field's value is read at the record start plus the offset that the header
				// gives for it.
				value = DataItemToString(pItem, pRecord + Module1.CGenericDataHeader_GetFieldOffset(pHeader, fieldIndex));
			}
			foundRT = recordRT;
			return true;
		}
		/// <summary>
		/// Fills the label and/or value arrays (a null array is skipped) from the status-log record
		/// found for forRT, one entry per header field, and returns the record's retention time in
		/// foundRT. False when the device has no record for that time.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool GetStatusLogDataForRT(double forRT, DataBlockItemType itemType, string[] labels, string[] values, ref double foundRT)
		{
			double recordRT = 0.0;
			byte* pRecord = (byte*)Module1.CVirtualData_GetStatusLogRecord(m_pVirData, forRT, &recordRT);
			if (null == pRecord)
			{
				return false;
			}
			CGenericDataHeader* pHeader = Module1.getStatusLogHeader(m_pVirData);
			int numFields = Module1.getNumberFields(pHeader);
			for (int i = 0; i < numFields; i++)
			{
				CGenericDataItem* pItem = Module1.CGenericDataHeader_GetItem(pHeader, i);
				// The length checks let a caller pass arrays shorter than the header; the extra
				// fields are skipped.
				if (DataBlockItemType.Values != itemType && null != labels && i < labels.Length)
				{
					labels[i] = new string(Module1.CGenericDataItem_GetLabel(pItem));
				}
				if (DataBlockItemType.Labels != itemType && null != values && i < values.Length)
				{
					values[i] = DataItemToString(pItem, pRecord + Module1.CGenericDataHeader_GetFieldOffset(pHeader, i));
				}
			}
			foundRT = recordRT;
			return true;
		}
		/// <summary>
		/// As the one-field GetStatusLogDataForRT, but for the record at logIndex (0-based). The
		/// callers do not check the index, so an index outside the log gives false here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool GetStatusLogDataForLogIndex(int logIndex, DataBlockItemType itemType, int fieldIndex, ref string label, ref string value, ref double foundRT)
		{
			if (logIndex < 0 || logIndex >= Module1.getLogRecordCount(m_pVirData))
			{
				return false;
			}
			double recordRT = 0.0;
			byte* pRecord = (byte*)Module1.CVirtualData_GetStatusLogRecordAt(m_pVirData, logIndex, &recordRT);
			return StatusLogFieldOf(pRecord, recordRT, itemType, fieldIndex, ref label, ref value, ref foundRT);
		}
		/// <summary>
		/// Copies each header field's label and/or typed value into the collection. A field is read
		/// from the record at the offset the header gives for it; a field whose offset is unknown
		/// gets a null value. Fields beyond the collection's length are not copied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool DataBlockToGenericDataItemCollection(CGenericDataHeader* header, void* data, DataBlockItemType itemType, GenericDataItemCollection collection)
		{
			if (null == header || null == collection)
			{
				return false;
			}
			int numFields = Module1.getNumberFields(header);
			// Stops at the smaller of the header's field count and the collection's length.
			for (int i = 0; i < numFields && i < collection.Length; i++)
			{
				CGenericDataItem* pItem = Module1.CGenericDataHeader_GetItem(header, i);
				if (DataBlockItemType.Values != itemType)
				{
					collection.LabelsArray[i] = new string(Module1.CGenericDataItem_GetLabel(pItem));
				}
				if (DataBlockItemType.Labels != itemType)
				{
					int offset = Module1.CGenericDataHeader_GetFieldOffset(header, i);
					// A negative offset means the header gives no position for the field.
					if (offset < 0)
					{
						collection.ValuesArray[i] = null;
					}
					else
					{
						collection.ValuesArray[i] = DataItemToGenericDataItem(pItem, (byte*)data + offset);
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Finds the first header field whose label matches and decodes its value from the record.
		/// Labels are compared exactly (ordinal) after trimming white space and a trailing colon on
		/// both sides, so "Charge State" finds a field labelled "Charge State:".
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool GetValueForLabel(CGenericDataHeader* header, void* data, string label, ref object val)
		{
			// Example: "Ion Time : " becomes "Ion Time :" after Trim, "Ion Time " after
			// TrimEnd(':'), and "Ion Time" after the last TrimEnd. The same steps are applied to
			// each field label before the comparison.
			string wanted = label.Trim().TrimEnd(':').TrimEnd();
			int numFields = Module1.getNumberFields(header);
			for (int i = 0; i < numFields; i++)
			{
				CGenericDataItem* pItem = Module1.CGenericDataHeader_GetItem(header, i);
				string itemLabel = new string(Module1.CGenericDataItem_GetLabel(pItem));
				if (string.Equals(itemLabel.Trim().TrimEnd(':').TrimEnd(), wanted, StringComparison.Ordinal))
				{
					int offset = Module1.CGenericDataHeader_GetFieldOffset(header, i);
					// A matched field with no offset stops the search and gives false instead of
					// trying a later field.
					if (offset < 0)
					{
						return false;
					}
					return DataItemToObject(pItem, (byte*)data + offset, ref val);
				}
			}
			return false;
		}
		/// <summary>
		/// Decodes one field of a native record by the item's type: char and uchar as a char,
		/// the three boolean types as a bool (byte not 0), short, ushort, int, uint, float and
		/// double as themselves, an 8-bit string and a wide (UTF-16) string up to the first zero
		/// within the item's size. A field with no data type gives null. False for an unknown type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static unsafe bool DataItemToObject(CGenericDataItem* item, void* data, ref object val)
		{
			byte* pData = (byte*)data;
			// The native and managed type enums have the same numbers.
			switch ((GenericDataTypes)(int)Module1.getDataType(item))
			{
				case GenericDataTypes.NONE:
					val = null;
					return true;
				case GenericDataTypes.CHAR:
				case GenericDataTypes.UCHAR:
					// One byte is widened to a char, so 0x41 gives 'A'. No code-page conversion is
					// done.
					val = (char)(*pData);
					return true;
				case GenericDataTypes.TRUEFALSE:
				case GenericDataTypes.YESNO:
				case GenericDataTypes.ONOFF:
					val = 0 != *pData;
					return true;
				case GenericDataTypes.SHORT:
					val = *(short*)pData;
					return true;
				case GenericDataTypes.USHORT:
					val = *(ushort*)pData;
					return true;
				case GenericDataTypes.LONG:
					val = *(int*)pData;
					return true;
				case GenericDataTypes.ULONG:
					val = *(uint*)pData;
					return true;
				case GenericDataTypes.FLOAT:
					val = *(float*)pData;
					return true;
				case GenericDataTypes.DOUBLE:
					val = *(double*)pData;
					return true;
				case GenericDataTypes.STRING:
					{
						// 8-bit text: each byte is one character.
						int size = Module1.CGenericDataItem_GetSize(item);
						int length = 0;
						// Example: size 8 with the bytes "AB" then a zero gives "AB". A field with
						// no zero stops at its size.
						while (length < size && 0 != pData[length])
						{
							length++;
						}
						char[] text = new char[length];
						for (int i = 0; i < length; i++)
						{
							text[i] = (char)pData[i];
						}
						val = new string(text);
						return true;
					}
				case GenericDataTypes.WSTRING:
					{
						char* pText = (char*)pData;
						// The size is in bytes, so 16 bytes allow at most 8 UTF-16 characters.
						int size = Module1.CGenericDataItem_GetSize(item) / 2;
						int length = 0;
						while (length < size && 0 != pText[length])
						{
							length++;
						}
						val = new string(pText, 0, length);
						return true;
					}
			}
			// An unknown type leaves val null and gives false, and DataItemToString then turns
			// that into an empty string.
			val = null;
			return false;
		}
		/// <summary>
		/// One field of a native record as text: booleans as True/False, Yes/No or On/Off by type,
		/// float and double with the item's precision and notation, the rest in invariant culture.
		/// A field with no data type gives an empty string.
		/// </summary>
		private static unsafe string DataItemToString(CGenericDataItem* item, void* data)
		{
			object val = null;
			// A decoding failure and a null value both give an empty string.
			if (!DataItemToObject(item, data, ref val) || null == val)
			{
				return string.Empty;
			}
			switch ((GenericDataTypes)(int)Module1.getDataType(item))
			{
				case GenericDataTypes.TRUEFALSE:
					return (bool)val ? "True" : "False";
				case GenericDataTypes.YESNO:
					return (bool)val ? "Yes" : "No";
				case GenericDataTypes.ONOFF:
					return (bool)val ? "On" : "Off";
				case GenericDataTypes.FLOAT:
				case GenericDataTypes.DOUBLE:
					// Formatting uses the item's own precision and its scientific-notation flag,
					// with no alignment.
					return Module1.StringFormat_Format(Convert.ToDouble(val), 0, Module1.getDataPrecision(item), StringUtilities.StringFormat.FormatFlags.AlignNone, 0 != Module1.getFloatDataIsSci(item));
			}
			// Invariant culture keeps integer text independent of the current culture; a short of
			// -5 gives "-5".
			return Convert.ToString(val, System.Globalization.CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// The path reported by the blob file access object created in the constructor.
		/// </summary>
		public string BlobTemporaryFileName
		{
			get
			{
				return m_blobFileAccess.TempBlobPath;
			}
		}

		/// <summary>
		/// Both the disposing and the finalizing paths only call Close, which deletes the native
		/// file object.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			this.Close ( ) ;
		}

		/// <summary>
		/// Closes the file and suppresses finalization, since Close has already released the native
		/// object.
		/// </summary>
		public void Dispose()
		{
			this.Dispose (  true ) ;
			System.GC.SuppressFinalize ( this ) ;
		}
		#endregion
	}
}
