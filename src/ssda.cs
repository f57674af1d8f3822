namespace ThermoFisher.Foundation.IO
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	public partial class Header : ICloneable, IDisposable
	{
		public enum FileIOFileTypes
		{
			FI_ExpMeth = 0x0001,
			FI_SampList = 0x0002,
			FI_ProcMeth = 0x0004,
			FI_RawFile = 0x0008,
			FI_TuneMeth = 0x0010,
			FI_RsltFile = 0x0020,
			FI_QuanFile = 0x0040,
			FI_CalibFile = 0x0080,
			FI_MethodFile = 0x0100,
			FI_XqnFile = 0x0200,

			/// <summary>
			/// Every layout value has the 0x1000 bit set; the others add a single file-type bit,
			/// for example 0x1040 is layout plus 0x0040.
			/// </summary>
			FI_LayOut = 0x1000,
			FI_LayoutTime = 0x1040,
			FI_LayoutSle = 0x1080,
			FI_LayoutPme = 0x1100,
			FI_LayoutExp = 0x1200,
			FI_LayoutTune = 0x1400,
			FI_LayoutRslt = 0x1800,
		}

		private unsafe CHeader* m_pCHeader;
		private bool m_bWasAllocated;

		private unsafe void ReleaseManagedResources()
		{
			ReleaseUnmanagedResources();
			m_pCHeader = null;
		}

		/// <summary>
		/// Releases the unmanaged resources used by the Header or a header class that overrides it.
		/// </summary>
		/// <filterpriority>2</filterpriority>
		private unsafe void ReleaseUnmanagedResources()
		{
			CHeader* pCHeader = m_pCHeader;
			// The native header is deleted only when this wrapper allocated it; a header attached
			// through the pointer constructor is left to its owner.
			if (pCHeader != null && m_bWasAllocated)
			{
				CHeader* pToDelete = pCHeader;
				if (pToDelete != null)
				{
					// The native header is finalized before its memory is freed, and this order
					// must be kept.
					Module1.CHeader_Destroy(pToDelete);
					Module1.delete(pToDelete);
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the Header class
		/// </summary>
		/// <param name="pOther">Header whose native header is copied into this header's own</param>
		protected unsafe Header(Header pOther)
		{
			init(pOther.m_pCHeader);
		}

		/// <summary>
		/// Initializes a new instance of the Header class
		/// </summary>
		/// <param name="pCHeader">C-style header to wrap</param>
		public unsafe Header(CHeader* pCHeader)
		{
			// The wrapper borrows this pointer and will not delete it, so the pointer must outlive
			// this header.
			m_pCHeader = pCHeader;
			m_bWasAllocated = false;
		}

		/// <summary>
		/// Initializes a new instance of the Header class
		/// </summary>
		public unsafe Header()
		{
			init(null);
		}

		/// <summary>
		/// Allocates a native header owned by this wrapper. A new header gets the file id, the
		/// current revision and the signature; given a source header, the new one is a copy of it.
		/// </summary>
		/// <param name="pSource">C-style header to copy, or null for a fresh header</param>
		private unsafe void init(CHeader* pSource)
		{
			// Allocation and in-place construction use the guarded pattern of the other wrappers:
			// the raw block is freed only if construction throws.
			CHeader* pNativeMemoryRequested = (CHeader*)Module1.@new((uint)sizeof(CHeader));
			bool gcFlag = false;
			CHeader* result;
			try
			{
				if (pNativeMemoryRequested == null)
				{
					result = null;
				}
				else if (pSource == null)
				{
					result = Module1.CHeader_Construct(pNativeMemoryRequested);
				}
				else
				{
					result = Module1.CHeader_CopyConstruct(pNativeMemoryRequested, pSource);
				}
				gcFlag = true;
			}
			finally
			{
				if (!gcFlag)
				{
					Module1.delete((void*)pNativeMemoryRequested);
				}
			}
			// The copy is owned by this wrapper, so a clone and its original each delete only
			// their own native header.
			m_pCHeader = result;
			m_bWasAllocated = true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool IsOK()
		{
			return m_pCHeader != null;
		}

		/// <summary>
		/// Creates a shallow copy of the object
		/// </summary>
		/// <returns>A shallow copy of the object</returns>
		public virtual object Clone()
		{
			// The clone is built from this header's native pointer: init copies that native
			// header into a new one owned by the clone.
			return new Header(this);
		}

		/// <summary>
		/// Returns the C-style header's id
		/// </summary>
		/// <value>id The value of the header's id field.</value>
		public unsafe int ID
		{
			get
			{
				CHeader* pCHeader = this.m_pCHeader;
				// A detached header reports -1 for the id, and for the edit and calibration counts
				// as well.
				if (pCHeader != null)
					return Module1.CHeader_GetFileId(pCHeader);
				return -1;
			}
		}

		/// <summary>
		/// Returns the C-style header's revision
		/// </summary>
		/// <value>File An reader version revision number</value>
		public unsafe ushort Revision
		{
			get
			{
				CHeader* pCHeader = this.m_pCHeader;
				if (pCHeader != null)
					return Module1.CHeader_GetRevision(pCHeader);
				// Revision and FileType read as 0 without a native header, and writing them is
				// ignored.
				return 0;
			}
			set
			{
				CHeader* pCHeader = this.m_pCHeader;
				if (pCHeader != null)
				{
					Module1.CHeader_SetRevision(pCHeader, value);
				}
			}
		}

		/// <summary>
		/// Returns the C-style header's file type
		/// </summary>
		/// <value>File The value of the header's file type field</value>
		public unsafe ushort FileType
		{
			get
			{
				CHeader* pCHeader = this.m_pCHeader;
				if (pCHeader != null)
					return Module1.CHeader_GetFileType(pCHeader);
				return 0;
			}
			set
			{
				CHeader* pCHeader = this.m_pCHeader;
				if (pCHeader != null)
				{
					Module1.CHeader_SetFileType(pCHeader, value);
				}
			}
		}

		/// <summary>
		/// Returns the C-style header's times edited
		/// </summary>
		/// <value>File The number of time the header has been edited</value>
		public unsafe int TimesEdited
		{
			get
			{
				CHeader* pCHeader = this.m_pCHeader;
				if (pCHeader != null)
					return Module1.CHeader_GetTimesEdited(pCHeader);
				return -1;
			}
		}

		/// <summary>
		/// Resets the times edited counter to zero
		/// </summary>
		public unsafe void ResetTimesEdited()
		{
			CHeader* pCHeader = this.m_pCHeader;
			if (pCHeader != null)
			{
				Module1.CHeader_ResetTimesEdited(pCHeader);
			}
		}

		/// <summary>
		/// Increments the number of times the header has been edited
		/// </summary>
		public unsafe void IncTimesEdited()
		{
			CHeader* pCHeader = this.m_pCHeader;
			if (pCHeader != null)
			{
				Module1.CHeader_IncrementTimesEdited(pCHeader);
			}
		}

		/// <summary>
		/// Returns the C-style header's times that it has been calibrated
		/// </summary>
		/// <value>File The number of time the header has been calibrated</value>
		public unsafe int TimesCalibrated
		{
			get
			{
				CHeader* pCHeader = this.m_pCHeader;
				if (pCHeader != null)
					return Module1.CHeader_GetTimesCalibrated(pCHeader);
				return -1;
			}
		}

		/// <summary>
		/// Will set the TimesCalibrated to 0
		/// </summary>
		public unsafe void ResetTimesCalibrated()
		{
			CHeader* pCHeader = this.m_pCHeader;
			if (pCHeader != null)
			{
				Module1.CHeader_ResetTimesCalibrated(pCHeader);
			}
		}

		/// <summary>
		/// Will increment the number of times the file has been calibrated by one
		/// </summary>
		public unsafe void IncTimesCalibrated()
		{
			CHeader* pCHeader = this.m_pCHeader;
			if (pCHeader != null)
			{
				Module1.CHeader_IncrementTimesCalibrated(pCHeader);
			}
		}

		/// <summary>
		/// Will update header information for newly created files
		/// </summary>
		public unsafe void OnCreate()
		{
			CHeader* pCHeader = this.m_pCHeader;
			if (pCHeader != null)
			{
				Module1.CHeader_OnCreate(pCHeader);
			}
		}

		/// <summary>
		/// Will update header information
		/// </summary>
		public unsafe void UpdateHeader([MarshalAs(UnmanagedType.U1)] bool bUpdateAllInformation)
		{
			CHeader* pCHeader = this.m_pCHeader;
			if (pCHeader != null)
			{
				// The native call takes an int flag, so the bool is passed as 1 or 0.
				Module1.CHeader_UpdateHeader(pCHeader, bUpdateAllInformation ? 1 : 0);
			}
		}

		/// <summary>
		/// Releases the resources held by the header
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected unsafe virtual 
			void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				ReleaseUnmanagedResources();
				// After an explicit dispose the pointer is cleared, so later calls take the null
				// path and return defaults such as -1 or 0.
				this.m_pCHeader = null;
				return;
			}
			ReleaseUnmanagedResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// This class was created so the enumerations can be parsed correctly by Avalon. If
	/// the enumeration is a subclass of the Header class the build fails, because types
	/// with pointers are not compliant with the .NET Framework Object Model (CLS) rules.
	/// </summary>
	public class HeaderComparable
	{
		/// <summary>
		/// Returns the C-structure file identifier
		/// </summary>
		public static int ID
		{
			get
			{
				// These are fixed constants on a class without pointers, so they stay visible to
				// CLS-compliant consumers.
				return 41217;
			}
		}

		/// <summary>
		/// Returns the string signature
		/// </summary>
		public static string SIGNATURE
		{
			get
			{
				return "Daltelix";
			}
		}

		/// <summary>
		/// Returns the current version
		/// </summary>
		public static ushort CURRENT_VERSION
		{
			get
			{
				return 66;
			}
		}
	}

	public partial class StorageHelperForCPP : IDisposable
	{
		public enum FileOpenTypes
		{
			/// <summary>
			/// when writing: creates a new storage
			/// when reading: exclusive read-only access to the current storage
			/// </summary>
			FileCreate = 0, 

			/// <summary>
			/// when writing: read/write access to the current storage
			/// when reading: read-only access to the current storage
			/// </summary>
			FileOpenToWrite = 1, 

			/// <summary>
			/// used to open a stream in OpenStream method
			/// if this type is selected the storage is opened in read-only mode very fast
			/// </summary>
			FileOpenToReadOnly = 2
		}

		private unsafe IStorage* m_mainStorage;
		private bool m_bWriteFile;

		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe StorageHelperForCPP()
		{
			m_mainStorage = null;
		}

		/// <summary>
		/// Returns the validity of the storage.
		/// </summary>
		/// <returns>Returns true if the object is valid; false otherwise.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsValid()
		{
			return this.m_mainStorage != null;
		}

		/// <summary>
		/// Returns the C-style IStorage*
		/// </summary>
		public unsafe IStorage* getIStorage()
		{
			return m_mainStorage;
		}

		/// <summary>
		/// Returns if the storage was opened for write
		/// </summary>
		/// <returns>true if storage was opened for write</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsWriting()
		{
			return m_bWriteFile;
		}

		public unsafe uint EnumSubstorages(CStringArray* storageStrings)
		{
			return EnumSubstorages(m_mainStorage, storageStrings);
		}

		/// <summary>
		/// Adds the names of the sub-storages of a storage to a string array.
		/// </summary>
		/// <param name="storage">The storage whose child storages are listed</param>
		/// <param name="storageStrings">The array that receives one name per sub-storage</param>
		/// <returns>0 (S_OK) on success, else the error code of the enumeration</returns>
		public static unsafe uint EnumSubstorages(IStorage* storage, CStringArray* storageStrings)
		{
			return Module1.IStorage_EnumSubstorages(storage, storageStrings);
		}

		/// <summary>
		/// Opens or creates the storage file.
		/// </summary>
		/// <param name="fileName">Path of the storage file</param>
		/// <param name="openType">How the storage is opened (see FileOpenTypes)</param>
		/// <param name="bWrite">true to open the storage for writing, false to read it</param>
		/// <returns>true if the storage was opened</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Open(string fileName, FileOpenTypes openType, [MarshalAs(UnmanagedType.U1)] bool bWrite)
		{
			char* pFileName = (char*)(void*)Marshal.StringToHGlobalUni(fileName);
			try
			{
				this.m_mainStorage = Module1.IStorage_Open(pFileName, (int)openType, bWrite ? 1 : 0);
			}
			finally
			{
				Marshal.FreeHGlobal(new IntPtr((void*)pFileName));
			}
			// The storage counts as writing only when it was opened for write.
			m_bWriteFile = bWrite && IsValid();
			return IsValid();
		}

		/// <summary>
		/// Commits the changes made to the storage.
		/// </summary>
		/// <param name="commitFlags">STGC commit flags (1 = STGC_OVERWRITE)</param>
		/// <returns>0 (S_OK) on success, else the error code of the commit</returns>
		public unsafe uint Commit(uint commitFlags)
		{
			return Module1.IStorage_Commit(m_mainStorage, commitFlags);
		}

		/// <summary>
		/// Releases the storage. Changes that were not committed are discarded.
		/// </summary>
		public unsafe void Close()
		{
			IStorage* mainStorage = this.m_mainStorage;
			if (mainStorage != null)
			{
				Module1.IStorage_Release(mainStorage);
			}
			this.m_mainStorage = null;
		}

		/// <summary>
		/// Releases the storage if it is still open.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			Close();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public class InstMethod : IDisposable
	{
		public enum FileIOErrors
		{
			FileOK = 0x00000000,
			FileMainStorageAllocationError = 0x00000001,
			FileInstMethodAllocationError = 0x00000002,
			FileWriteStorageOpenError = 0x00000003,
			FileWriteBinaryError = 0x00000004,
			FileWriteBinaryMismatch = 0x00000005,
			FileWriteTextError = 0x00000006,
			FileWriteTextMismatch = 0x00000007,
			FileReadStorageOpenError = 0x00000008,
			FileReadBinaryError = 0x00000009,
			FileReadBinaryMismatch = 0x0000000A,
			FileReadTextError = 0x0000000B,
			FileReadTextMismatch = 0x0000000C
		}

		private unsafe CInstMethod* m_pCInstMethod;
		private readonly StorageHelperForCPP m_Storage;

		/// <summary>
		/// Opens an instrument method file for reading or writing. The result is reported through
		/// IsError and ErrorCode (a FileIOErrors value).
		/// </summary>
		/// <param name="fileName">Path of the instrument method file</param>
		/// <param name="bWrite">true to open the file for writing, false to read it</param>
		/// <param name="openType">How the storage is opened: FileCreate for a new file</param>
		public unsafe InstMethod(string fileName, [MarshalAs(UnmanagedType.U1)] bool bWrite, StorageHelperForCPP.FileOpenTypes openType)
		{
			this.m_Storage = new StorageHelperForCPP();
			// The native method is allocated and then constructed in place; the raw block is freed
			// only if construction throws.
			CInstMethod* pNativeMemoryRequested = (CInstMethod*)Module1.@new((uint)sizeof(CInstMethod));
			bool gcFlag = false;
			CInstMethod* result;
			try
			{
				if (pNativeMemoryRequested != null)
				{
					result = Module1.CInstMethod_Construct(pNativeMemoryRequested);
				}
				else
				{
					result = null;
				}
				gcFlag = true;
			}
			finally
			{
				if (!gcFlag)
				{
					Module1.delete((void*)pNativeMemoryRequested);
				}
			}
			this.m_pCInstMethod = result;
			// Without a native method there is nowhere to keep the error code; IsError then
			// reports true.
			if (result != null)
			{
				FileIOErrors error;
				if (!m_Storage.Open(fileName, openType, bWrite))
				{
					error = bWrite ? FileIOErrors.FileWriteStorageOpenError : FileIOErrors.FileReadStorageOpenError;
				}
				else
				{
					// The native method reads the device methods held by the storage (a new
					// storage holds none) and keeps the storage for later saves.
					error = (FileIOErrors)Module1.CInstMethod_Open(result, m_Storage.getIStorage(), bWrite ? 1 : 0);
				}
				this.ErrorCode = (uint)error;
			}
		}

		/// <summary>
		/// Closes the instrument method if it is open.
		/// </summary>
		private unsafe void ReleaseManagedResources()
		{
			CInstMethod* pCInstMethod = this.m_pCInstMethod;
			if (pCInstMethod != null)
			{
				Close();
			}
		}

		/// <summary>
		/// Release any unmanaged resources attached to this object.
		/// </summary>
		private unsafe void ReleaseUnmanagedResources()
		{
			CInstMethod* pCInstMethod = this.m_pCInstMethod;
			if (pCInstMethod != null)
			{
				Close();
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool IsOK()
		{
			CInstMethod* pCInstMethod = this.m_pCInstMethod;
			return pCInstMethod != null;
		}

		public unsafe void Close()
		{
			CInstMethod* pCInstMethod = this.m_pCInstMethod;
			if (pCInstMethod != null)
			{
				CInstMethod* pToDelete = pCInstMethod;
				if (pToDelete != null)
				{
					Module1.CInstMethod_Destroy(pToDelete);
					Module1.delete(pToDelete);
				}
			}
			// The native method is deleted first; the storage is then committed only if it was
			// opened for writing, and closed after that.
			this.m_pCInstMethod = null;
			StorageHelperForCPP storage = this.m_Storage;
			if (storage.IsValid())
			{
				if (storage.IsWriting())
				{
					// The commit must come before Close, or writes made through the storage are
					// not flushed.
					storage.Commit(1u);
				}
				this.m_Storage.Close();
			}
		}

		/// <summary>
		/// Returns if the process instrument method file is opened to write
		/// </summary>
		/// <returns>true if the file is opened to write, else false</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsForWrite()
		{
			return m_Storage.IsWriting();
		}

		/// <summary>
		/// If the process instrument method file is opened to write and bShouldSave is true,
		/// all unsaved changes are saved to storage, else all unsaved changes are discared.
		/// Does nothing if the file is opened to read.
		/// </summary>
		public unsafe void SaveChanges([MarshalAs(UnmanagedType.U1)] bool bShouldSave)
		{
			CInstMethod* pCInstMethod = this.m_pCInstMethod;
			if (pCInstMethod != null && m_Storage.IsWriting())
			{
				if (bShouldSave)
				{
					Module1.saveChanges((CBaseIO*)pCInstMethod);
				}
				else
				{
					Module1.abortChanges((CBaseIO*)pCInstMethod);
				}
			}
		}

		/// <summary>
		/// Gets/Sets the last error reported by a function that did not have a second
		/// argument to return the error code. Can be used to clear out the error code.
		/// </summary>
		public unsafe uint ErrorCode
		{
			get
			{
				CInstMethod* pCInstMethod = this.m_pCInstMethod;
				if (pCInstMethod != null)
					return Module1.getLastErrorCode((CBaseIO*)pCInstMethod);
				// With no open method the error code reads as 0, even though IsError is true.
				return 0u;
			}
			set
			{
				CInstMethod* pCInstMethod = this.m_pCInstMethod;
				if (pCInstMethod != null)
				{
					// Setting the error code passes zeros for the first two arguments and the
					// given value as the code, which also allows the error to be cleared.
					Module1.setLastErrorCode((CBaseIO*)pCInstMethod, 0u, 0u, value);
				}
			}
		}

		/// <summary>
		/// Return true if a FileIOError occurred, else false
		/// </summary>
		public unsafe bool IsError
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				CInstMethod* pCInstMethod = this.m_pCInstMethod;
				if (pCInstMethod != null)
					return Module1.isError((CBaseIO*)pCInstMethod) == 1;
				// With no open method this reports an error, so a closed InstMethod always counts
				// as failed.
				return true;
			}
		}

		/// <summary>
		/// Saves all changes to the instrument method
		/// </summary>
		/// <returns>true if file was saved successfully, else false</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SaveToDisk()
		{
			CInstMethod* pCInstMethod = this.m_pCInstMethod;
			// Returns true only when the native save returns exactly 1.
			if (pCInstMethod != null)
				return Module1.CBaseIO_SaveToDisk((CBaseIO*)pCInstMethod) == 1;
			return false;
		}

		/// <summary>
		/// Saves all changes to the instrument method.
		/// </summary>
		/// <returns>true if file was saved successfully, else false</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SaveToDiskDoAll()
		{
			CInstMethod* pCInstMethod = this.m_pCInstMethod;
			// All changes are committed in the native method before the save, and only when the
			// storage is writable.
			if (pCInstMethod != null && m_Storage.IsWriting())
			{
				Module1.saveChanges((CBaseIO*)pCInstMethod);
			}
			pCInstMethod = this.m_pCInstMethod;
			bool saved;
			if (pCInstMethod != null)
			{
				saved = Module1.CBaseIO_SaveToDisk((CBaseIO*)pCInstMethod) == 1;
			}
			else
			{
				saved = false;
			}
			pCInstMethod = this.m_pCInstMethod;
			// After the save, changes that are still pending are discarded, so the method keeps no
			// unsaved state whether the save succeeded or not.
			if (pCInstMethod != null && m_Storage.IsWriting())
			{
				Module1.abortChanges((CBaseIO*)pCInstMethod);
			}
			return saved;
		}

		public unsafe Header header
		{
			get
			{
				CInstMethod* pCInstMethod = this.m_pCInstMethod;
				Header result = null;
				if (pCInstMethod != null)
				{
					// Every access builds a new Header that borrows the native header of the
					// method; it becomes invalid once Close deletes the method.
					result = new Header(Module1.CBaseIO_GetHeader((CBaseIO*)pCInstMethod));
				}
				return result;
			}
		}

		/// <summary>
		/// If disposing is true, closes the method and disposes the storage, else just closes the method.
		/// </summary>
		/// <param name="disposing">If true, it will release the resources. Will not release them if set to false.</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Close runs inside try so that the storage is disposed even if closing the
					// method throws.
					ReleaseManagedResources();
				}
				finally
				{
					this.m_Storage.Dispose();
				}
				return;
			}
			// Without disposing, only the method is closed and the storage object is not disposed.
			ReleaseUnmanagedResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class SubtractionSettings : ICloneable, IDisposable
	{
		private unsafe SubtractSettings* m_pSubtractSettings;

		/// <summary>
		/// Initializes a new instance of the SubtractionSettings class with no range selected and
		/// all times 0.
		/// </summary>
		public unsafe SubtractionSettings()
		{
			// The record is 40 bytes: two int flags at 0 and 4, then four doubles at 8 to 32.
			SubtractSettings* pSettings = (SubtractSettings*)Module1.@new(40u);
			*(int*)pSettings = 0;
			*(int*)((byte*)pSettings + 4) = 0;
			*(double*)((byte*)pSettings + 8L) = 0.0;
			*(double*)((byte*)pSettings + 16L) = 0.0;
			*(double*)((byte*)pSettings + 24L) = 0.0;
			*(double*)((byte*)pSettings + 32L) = 0.0;
			this.m_pSubtractSettings = pSettings;
		}

		/// <summary>
		/// Creates a copy of the settings with its own native record
		/// </summary>
		/// <returns>A copy of the settings</returns>
		public virtual object Clone()
		{
			SubtractionSettings clone = new SubtractionSettings();
			clone.SelectedRange1 = SelectedRange1;
			clone.SelectedRange2 = SelectedRange2;
			clone.Range1StartTime = Range1StartTime;
			clone.Range1EndTime = Range1EndTime;
			clone.Range2StartTime = Range2StartTime;
			clone.Range2EndTime = Range2EndTime;
			return clone;
		}

		/// <summary>
		/// Releases the unmanaged resources used by the SubtractionSettings or a class that overrides it.
		/// </summary>
		/// <filterpriority>2</filterpriority>
		private unsafe void ReleaseManagedResources()
		{
			// The settings pointer is deleted without being set to null afterwards, so it must not
			// be used again after this call.
			Module1.delete(m_pSubtractSettings);
		}

		/// <summary>
		/// Releases the unmanaged subtraction settings.
		/// </summary>
		private unsafe void ReleaseUnmanagedResources()
		{
			Module1.delete(m_pSubtractSettings);
		}

		[SpecialName]
		internal unsafe SubtractSettings* op_Implicit()
		{
			return m_pSubtractSettings;
		}

		public unsafe bool SelectedRange1
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// The settings struct is read by offset: two int flags at 0 and 4, then four
				// doubles at 8, 16, 24 and 32 for the start and end times of range 1 and range 2.
				return *(int*)this.m_pSubtractSettings == 1;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*(int*)this.m_pSubtractSettings = value ? 1 : 0;
			}
		}
		public unsafe bool SelectedRange2
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return *(int*)((byte*)(this.m_pSubtractSettings) + 4) == 1;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*(int*)((byte*)(this.m_pSubtractSettings) + 4) = value ? 1 : 0;
			}
		}
		public unsafe double Range1StartTime
		{
			get
			{
				return *(double*)((byte*)(this.m_pSubtractSettings) + 8L);
			}
			set
			{
				*(double*)((byte*)(this.m_pSubtractSettings) + 8L) = value;
			}
		}
		public unsafe double Range1EndTime
		{
			get
			{
				return *(double*)((byte*)(this.m_pSubtractSettings) + 16L);
			}
			set
			{
				*(double*)((byte*)(this.m_pSubtractSettings) + 16L) = value;
			}
		}
		public unsafe double Range2StartTime
		{
			get
			{
				return *(double*)((byte*)(this.m_pSubtractSettings) + 24L);
			}
			set
			{
				*(double*)((byte*)(this.m_pSubtractSettings) + 24L) = value;
			}
		}
		public unsafe double Range2EndTime
		{
			get
			{
				return *(double*)((byte*)(this.m_pSubtractSettings) + 32L);
			}
			set
			{
				*(double*)((byte*)(this.m_pSubtractSettings) + 32L) = value;
			}
		}


		/// <summary>
		/// Releases the subtraction settings
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe 
			void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				// Disposing with true deletes the settings directly and clears the pointer, so a
				// second Dispose deletes nothing; either branch ends in the same delete.
				Module1.delete(m_pSubtractSettings);
				m_pSubtractSettings = null;
				return;
			}
			ReleaseUnmanagedResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class BackgroundSubtractor : IDisposable
	{
		private RawFile m_Rawfile;
		private ScanFilter m_ScanFilter;
		private RUNHEADERINFO m_RunHeaderInfo;

		private void ReleaseManagedResources()
		{
		}

		private void ReleaseUnmanagedResources()
		{
		}

		/// <summary>
		/// Inserts a speclist into the SpecListAverager
		/// </summary>
		/// <param name="pSpecListAverager">The averager to add the speclist too</param>
		/// <param name="pSpecList">The speclist that is being added</param>
		private unsafe void AddSpecList(CspecListAverager* pSpecListAverager, CspecList* pSpecList)
		{
			// The spec list is read at fixed byte offsets: device type at 16, scan index at 44,
			// scan index pointer at 52 and scan info at 104.
			VirtualDeviceType deviceType = (VirtualDeviceType)(*(int*)((byte*)pSpecList + 16));
			int scanIndex = *(int*)((byte*)pSpecList + 44);
			// The scan index pointer is read as a 32-bit int, so this layout assumes a 32-bit
			// process where pointers are four bytes.
			_fi_scan_index* pScanIndex = (_fi_scan_index*)*(int*)((byte*)pSpecList + 52);
			int pScanInfo = *(int*)((byte*)pSpecList + 104);
			CVirtualMS* pVirtMSData;
			// A zero scan info leaves the virtual MS data null, and the averager receives null for
			// that spec list.
			if (pScanInfo == 0)
			{
				pVirtMSData = null;
			}
			else
			{
				pVirtMSData = Module1.CRawfile_GetVirtualMS((CRawfile*)pScanInfo, VirtualDeviceType.NoDevice);
			}
			Module1.CspecListAverager_AddScans(pSpecListAverager, pScanIndex, scanIndex, deviceType, pVirtMSData);
		}

		/// <summary>
		/// Gets the scan number for the closest scan to the selected retention time.
		/// </summary>
		/// <param name="time">The retention time to get the scan number for</param>
		/// <returns>The scan number for that retention time, or -1</returns>
		private unsafe int GetScanNumberFromRT(double time)
		{
			int scanNumber = -1;
			RawFile rawFile = m_Rawfile;
			if (rawFile != null)
			{
				CRawfile* pRawfile = rawFile.m_pRawfile;
				// The scan lookup runs only when the time lies within the run's time range (within
				// 1e-05); otherwise -1 is kept.
				if (time - *(double*)((byte*)Module1.getRunheader(pRawfile) + 72) > -1e-05 &&
					time - *(double*)((byte*)Module1.getRunheader(m_Rawfile.m_pRawfile) + 80) < 1e-05)
				{
					scanNumber = Module1.scanNumberFromRT(m_Rawfile.m_pRawfile, time);
				}
			}
			return scanNumber;
		}

		/// <summary>
		/// Adds the scans of a retention time range that pass the scan filter to an averager.
		/// </summary>
		/// <param name="pSpecListAverager">The averager to add the scans to</param>
		/// <param name="startTime">The start time of the range</param>
		/// <param name="endTime">The end time of the range</param>
		private unsafe void AddTimeRange(CspecListAverager* pSpecListAverager, double startTime, double endTime)
		{
			int startScan = GetScanNumberFromRT(startTime);
			int endScan = GetScanNumberFromRT(endTime);
			SpecList specList = SpecList.FromSpecList(m_Rawfile, startScan, endScan, m_ScanFilter, true, true, false);
			try
			{
				// A range without matching scans adds nothing to the average.
				if (specList.ScansRead > 0)
				{
					AddSpecList(pSpecListAverager, specList.ToCspecList());
				}
			}
			finally
			{
				specList.Dispose();
			}
		}

		/// <summary>
		/// Takes the averaged scan out of an averager and frees the averager.
		/// </summary>
		/// <param name="pSpecListAverager">The averager, which is deleted here</param>
		/// <returns>The averaged scan, now owned by the caller, or null if no scans were added</returns>
		private unsafe CRawScan* TakeAverageScan(CspecListAverager* pSpecListAverager)
		{
			// Offset 24 holds the averaged scan. It is cleared so that destroying the averager
			// leaves the scan alive.
			CRawScan* pAverageScan = (CRawScan*)(*(int*)((byte*)pSpecListAverager + 24));
			*(int*)((byte*)pSpecListAverager + 24) = 0;
			Module1.CspecListAverager_Destroy(pSpecListAverager);
			Module1.delete((void*)pSpecListAverager);
			return pAverageScan;
		}

		/// <summary>
		/// Averages the scans of the foreground time range that pass the scan filter.
		/// </summary>
		/// <param name="startTime">The start time of the foreground range</param>
		/// <param name="endTime">The end time of the foreground range</param>
		/// <returns>The averaged foreground scan, or null if no scan matched</returns>
		private unsafe CRawScan* GetForeGroundAvgScan(double startTime, double endTime)
		{
			CspecListAverager* pSpecListAverager = SpecListAverager.NewCspecListAverager();
			AddTimeRange(pSpecListAverager, startTime, endTime);
			return TakeAverageScan(pSpecListAverager);
		}

		/// <summary>
		/// Averages the scans of the selected background ranges that pass the scan filter, all
		/// into one average.
		/// </summary>
		/// <param name="backSettings">The background ranges</param>
		/// <param name="pForeGroundScan">The averaged foreground scan the background is for</param>
		/// <returns>The averaged background scan, or null if no range is selected or no scan matched</returns>
		private unsafe CRawScan* GetBackGroundAverageScan(SubtractionSettings backSettings, CRawScan* pForeGroundScan)
		{
			CspecListAverager* pSpecListAverager = SpecListAverager.NewCspecListAverager();
			if (backSettings.SelectedRange1)
			{
				AddTimeRange(pSpecListAverager, backSettings.Range1StartTime, backSettings.Range1EndTime);
			}
			if (backSettings.SelectedRange2)
			{
				AddTimeRange(pSpecListAverager, backSettings.Range2StartTime, backSettings.Range2EndTime);
			}
			return TakeAverageScan(pSpecListAverager);
		}

		public BackgroundSubtractor()
		{
		}

		/// <summary>
		/// Gets the background subtraction for the given time span
		/// </summary>
		/// <param name="backSettings">The background subtraction settings</param>
		/// <param name="foreStartTime">The start time of the scan</param>
		/// <param name="foreEndTime">The end time of the scan</param>
		/// <returns>An averaged background subtracted spectrum</returns>
		public unsafe RawScan GetBackgroundSubtraction(RawFile rawFile, 
			ScanFilter scanFilter, SubtractionSettings backSettings,
			double foreStartTime, double foreEndTime)
		{
			RawScan result = null;
			// Null is returned when there is no raw file or the settings hold no native pointer; a
			// null backSettings object throws here before that check.
			if (rawFile != null && backSettings.op_Implicit() != null)
			{
				this.m_Rawfile = rawFile;
				this.m_RunHeaderInfo = rawFile.GetRunHeader();
				// A null scan filter also gives null, though the raw file and run header have
				// already been stored on this object.
				if (scanFilter != null)
				{
					InstrumentType instrumentType = rawFile.GetInstrumentType(0);
					// The first instrument type is selected before averaging, so the foreground
					// and background scans come from that instrument.
					rawFile.SelectInstrument(instrumentType, 1);
					this.m_ScanFilter = scanFilter;
					CRawScan* avgForeGroundScan = GetForeGroundAvgScan(foreStartTime, foreEndTime);
					if (avgForeGroundScan != null)
					{
						CRawScan* backgroundAverageScan = GetBackGroundAverageScan(backSettings, avgForeGroundScan);
						if (backgroundAverageScan != null)
						{
							// The background is applied to the foreground scan in place, so the
							// returned RawScan wraps the modified foreground buffer.
							Module1.CRawScan_Subtract(avgForeGroundScan, backgroundAverageScan);
						}
						// If no background scan could be built, the foreground average is returned
						// without subtraction.
						result = new RawScan(avgForeGroundScan);
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Releases the resources used by the subtractor
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public class XcaliburAvailableLibrary : ICloneable
	{
		private string m_LibraryName;

		private XcaliburAvailableLibrary(String libraryname)
		{
			m_LibraryName = libraryname;
		}

		/// <summary>
		/// Internal library name
		/// </summary>
		public string LibraryName
		{
			get { return m_LibraryName; }
		}

		internal static XcaliburAvailableLibrary FromXcaliburAvailableLibrary(String libraryname)
		{
			return new XcaliburAvailableLibrary(libraryname);
		}

		/// <summary>
		/// Creates a shallow copy of the object
		/// </summary>
		/// <returns>A shallow copy of the object</returns>
		public virtual Object Clone()
		{
			// A shallow copy is enough, because the only field is an immutable string.
			return MemberwiseClone();
		}
	}

	/// <summary>
	/// A collection of XcaliburAvailableLbraries
	/// </summary>
	public class XcaliburAvailableLibraryCollection : ICloneable, IEnumerable<XcaliburAvailableLibrary>
	{
		/// <summary>
		/// Contains the available libraries.
		/// </summary>
		private List<XcaliburAvailableLibrary> m_AvailableLibrary;

		private XcaliburAvailableLibraryCollection()
		{
			m_AvailableLibrary = new List<XcaliburAvailableLibrary>();
		}

		/// <summary>
		/// Adds a XcaliburAvailableLibrary to the collection at the given index
		/// </summary>
		/// <param name="index">index to insert into</param>
		/// <param name="objXAvailableLibrary">new LCQ available library</param>
		/// <returns>A reference to the XcaliburAvailableLibrary at the given index</returns>
		public XcaliburAvailableLibrary Add(Int32 index, XcaliburAvailableLibrary objXAvailableLibrary)
		{
			// A negative index is treated as 0, so the item goes first; an index greater than
			// Count still throws.
			if (index < 0)
			{
				index = 0;
			}
			m_AvailableLibrary.Insert(index, objXAvailableLibrary);
			// Returns the inserted item, read back from its new position.
			return m_AvailableLibrary[index];
		}

		/// <summary>
		/// Returns a XcaliburAvailableLibrary from the collection by index
		/// </summary>
		public XcaliburAvailableLibrary Item(Int32 index)
		{
			return m_AvailableLibrary[index];
		}

		/// <summary>
		/// Removes the XcaliburAvailableLibrary at the given index
		/// </summary>
		/// <param name="index">index to remove</param>
		public void Remove(Int32 index)
		{
			m_AvailableLibrary.RemoveAt(index);
		}

		/// <summary>
		/// Gets the XcaliburAvailableLibrary at the give index.
		/// </summary>
		/// <param name="index">Specifies the index from where the value is to be returned.</param>
		/// <returns> The object at the given index.</returns>
		/// <seealso cref="Item( Int32 )">Item(Int32)</seealso>
		public XcaliburAvailableLibrary GetAt(Int32 index)
		{
			return m_AvailableLibrary[index];
		}

		/// <summary>
		/// Sets the XcaliburAvailableLibrary at the given index.
		/// </summary>
		/// <param name="index">Index where the object is to be set in the collection.</param>
		/// <param name="objXAvailableLibrary">object to be set in the collection</param>
		internal void SetAt(Int32 index, XcaliburAvailableLibrary objXAvailableLibrary)
		{
			m_AvailableLibrary[index] = objXAvailableLibrary;
		}

		/// <summary>
		/// Gets the number of XcaliburAvailableLibraries in the collection
		/// </summary>
		public Int32 Count
		{
			get { return m_AvailableLibrary.Count; }
		}

		public virtual IEnumerator<XcaliburAvailableLibrary> GetEnumerator()
		{
			return m_AvailableLibrary.GetEnumerator();
		}
		public virtual IEnumerator IEnumerable_GetEnumerator()
		{
			return ((IEnumerable)m_AvailableLibrary).GetEnumerator();
		}
		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.IEnumerable_GetEnumerator();
		}

		/// <summary>
		/// Creates a copy of the collection with each library cloned
		/// </summary>
		/// <returns>A copy of the object</returns>
		public virtual Object Clone()
		{
			// The list is rebuilt with each library cloned, so changes to the copy's list leave
			// the original untouched.
			XcaliburAvailableLibraryCollection copy = (XcaliburAvailableLibraryCollection) MemberwiseClone();
			if (m_AvailableLibrary != null)
			{
				copy.m_AvailableLibrary = new List<XcaliburAvailableLibrary>();
				foreach (XcaliburAvailableLibrary availableLibrary in m_AvailableLibrary)
				{
					copy.m_AvailableLibrary.Add((XcaliburAvailableLibrary)availableLibrary.Clone());
				}
			}
			return copy;
		}

		/// <summary>
		/// Creates an XcaliburAvailableLibrary collection object
		/// </summary>
		/// <returns>A XcaliburAvailableLibraryCollection</returns>
		internal static XcaliburAvailableLibraryCollection FromXcaliburAvailableLibraryCollection()
		{
			return new XcaliburAvailableLibraryCollection();
		}
	}

	/// <summary>
	/// Contains a single range
	/// </summary>
	internal class XcaliburRange : ICloneable
	{
		private double m_MinValue;
		private double m_MaxValue;

		/// <summary>
		/// Initializes a new instance of the XcaliburRange class
		/// </summary>
		public XcaliburRange(double minvalue, double maxvalue)
		{
			m_MinValue = minvalue;
			m_MaxValue = maxvalue;
		}

		/// <summary>
		/// Gets the minimum value for this range
		/// </summary>
		public double MinValue
		{
			get { return m_MinValue; }
		}

		/// <summary>
		/// Gets the maximum value for this range
		/// </summary>
		public double MaxValue
		{
			get { return m_MaxValue; }
		}

		/// <summary>
		/// Creates a shallow copy of the object
		/// </summary>
		/// <returns>A shallow copy of the object</returns>
		public virtual Object Clone()
		{
			return MemberwiseClone();
		}
	}

	public class XcaliburRangeSelector : ICloneable
	{
		/// <summary>
		/// Maximum number of ranges in the structure
		/// </summary>
		private int m_nSize;
		/// <summary>
		/// Precision used when converting a double to a textual mass
		/// </summary>
		private int m_nPrecision;
		private List<XcaliburRange> m_Ranges;

		/// <summary>
		/// Initializes a new instance of the XcaliburRangeSelector class
		/// This constructor is internal because the previous MultiMassRange class could not
		/// be constructed directly.
		/// </summary>
		/// <internal/>
		private XcaliburRangeSelector()
		{
			// Up to 50 ranges are reserved and reported as MaxRangeSize, but Add never enforces
			// this limit.
			m_Ranges = new List<XcaliburRange>(50);
			m_nSize = 50;
			// The default precision is 2 decimal places.
			m_nPrecision = 2;
		}

		/// <summary>
		/// Returns the number of ranges that are in this RangeSelector
		/// </summary>
		public int Count
		{
			get { return m_Ranges.Count; }
		}

		/// <summary>
		/// Gets the maximum number of ranges in this rangeselector
		/// </summary>
		public int MaxRangeSize
		{
			get { return m_nSize; }
		}

		/// <summary>
		/// Gets the precision for the range selector
		/// </summary>
		public int Precision
		{
			get { return m_nPrecision; }
		}

		/// <summary>
		/// Gets the boolean which is true if there are any ranges in the structure
		/// </summary>
		public bool IsRangeValid
		{
			[return: MarshalAs(UnmanagedType.U1)] 
			get
			{
				bool bValid = false;

				if (m_Ranges.Count > 0)
				{
					bValid =  true;
				}

				return bValid; 
			}
		}

		/// <summary>
		/// Adds a range controller pair to the MultiMassRange struct
		/// </summary>
		/// <param name="minValue">mass low end of ranges</param>
		/// <param name="maxValue">mass max end of ranges</param>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Add(double minValue, double maxValue)
		{
			XcaliburRange objRange = new XcaliburRange(minValue, maxValue);

			m_Ranges.Add(objRange);
			// Always returns true; duplicate or reversed ranges are stored as they are given.
			return true;
		}

		/// <summary>
		/// Adds a range read from an unmanaged C++ mass range structure.
		/// </summary>
		/// <param name="range">Gets pCMassRange.</param>
		/// <internal/>
		internal unsafe void Add(CMassRange* range)
		{
			XcaliburRange objRange = new XcaliburRange(
				Module1.CMassRange_GetMin(range),
				Module1.CMassRange_GetMax(range));
			m_Ranges.Add(objRange);
		}

		/// <summary>
		/// Returns the value of one end of the range structure
		/// </summary>
		/// <param name="index">Index to retrieve, should be less than the ranges size</param>
		/// <param name="type">Minimum or Maxmium</param>
		/// <returns>Value at the indexed position </returns>
		public double Item(int index, XcaliburRangeType type)
		{
			double value = 0.0;
			// An index out of range returns 0.0 instead of throwing, so a real 0.0 bound looks the
			// same as a miss.
			if (m_Ranges.Count > index && index >= 0)
			{
				XcaliburRange objRange = m_Ranges[index];
				// Any type other than MinValue returns the maximum.
				if (type == XcaliburRangeType.MinValue)
				{
					value = objRange.MinValue;
				}
				else
				{
					value = objRange.MaxValue;
				}
			}
			return value;
		}

		/// <summary>
		/// Creates a copy of the range selector with each range cloned
		/// </summary>
		/// <returns>A copy of the object</returns>
		public virtual Object Clone()
		{
			XcaliburRangeSelector copy = (XcaliburRangeSelector)MemberwiseClone();
			if (m_Ranges != null)
			{
				// A new list is built so the copy does not share ranges with the original; its
				// capacity is not the 50 reserved by the constructor.
				copy.m_Ranges = new List<XcaliburRange>();
				foreach (XcaliburRange objRange in m_Ranges)
				{
					copy.m_Ranges.Add((XcaliburRange)objRange.Clone());
				}
			}
			return copy;
		}

		/// <summary>
		/// Factory method
		/// </summary>
		internal static XcaliburRangeSelector FromXcaliburRangeSelector()
		{
			return new XcaliburRangeSelector();
		}
	}

	public partial class XcaliburQuanIdentification : ICloneable
	{
		/// <summary>
		/// If true this component adjusts another component in the list which is stored in
		/// field: m_AdjustedUsing
		/// </summary>
		internal bool m_Adjust;

		/// <summary>
		/// If field: m_Adjust is true this component adjusts the component indexed
		/// in this field. The index is actually 1 plus the component number.
		/// </summary>
		internal string m_AdjustedUsing;

		/// <summary>
		/// Detector type
		/// </summary>
		internal XcaliburDetectorType m_DetectorType;

		/// <summary>
		/// This value is read-only for UV detector.
		/// </summary>
		internal double m_ExpectedRT;

		/// <summary>
		/// Filter information
		/// </summary>
		internal ScanFilter m_XcaliburFilter;

		/// <summary>
		/// user define text value
		/// </summary>
		internal string m_Keys;

		/// <summary>
		/// Range used if UVPDA detecor is used or if trace1type is specified
		/// </summary>
		internal XcaliburRangeSelector m_MassRange1;

		/// <summary>
		/// Range used if trace2type is specified
		/// </summary>
		internal XcaliburRangeSelector m_MassRange2;

		/// <summary>
		/// reference peak method is used or area method was used if this value is False
		/// Not used in UV case
		/// </summary>
		internal bool m_RTReference;

		/// <summary>
		/// Width of the peak view
		/// </summary>
		internal double m_RTViewWidth;

		/// <summary>
		/// Found the value between ExpectedRt - RTWindow and ExpectedRT + RTWindow
		/// Not used in UV case
		/// </summary>
		internal double m_RTWindow;

		/// <summary>
		/// Should be set  to NO_TRACE for UV Case
		/// </summary>
		internal XcaliburTraceType m_Trace1Type;

		/// <summary>
		/// Should be set  to NO_TRACE for UV Case
		/// </summary>
		internal XcaliburTraceType m_Trace2Type;

		/// <summary>
		/// operators between Trace1 and Trace2 not used in UV detector case
		/// </summary>
		internal XcaliburTraceOperator m_TraceOperator;

		/// <summary>
		/// Copies the identification settings of the native component. Mass range 1 and 2 are
		/// built from the component's native ranges in order. Without filter text (UV/PDA) the
		/// filter stays null.
		/// </summary>
		private unsafe XcaliburQuanIdentification(CComponentIO* component)
		{
			m_Adjust = Module1.CComponentIO_GetAdjust(component) != 0;
			m_AdjustedUsing = new string(Module1.CComponentIO_GetAdjustedUsing(component));
			m_DetectorType = (XcaliburDetectorType)Module1.CComponentIO_GetDetectorType(component);
			m_ExpectedRT = Module1.CComponentIO_GetExpectedRT(component);
			string filter = new string(Module1.CComponentIO_GetFilter(component));
			if (filter.Length > 0)
			{
				m_XcaliburFilter = ScanFilter.FromString(filter);
			}
			m_Keys = new string(Module1.CComponentIO_GetKeys(component));
			m_MassRange1 = XcaliburRangeSelector.FromXcaliburRangeSelector();
			int count1 = Module1.CComponentIO_GetMassRangeCount(component, 1);
			for (int i = 0; i < count1; i++)
			{
				m_MassRange1.Add(Module1.CComponentIO_GetMassRange(component, 1, i));
			}
			m_MassRange2 = XcaliburRangeSelector.FromXcaliburRangeSelector();
			int count2 = Module1.CComponentIO_GetMassRangeCount(component, 2);
			for (int i = 0; i < count2; i++)
			{
				m_MassRange2.Add(Module1.CComponentIO_GetMassRange(component, 2, i));
			}
			m_RTReference = Module1.CComponentIO_GetRTReference(component) != 0;
			m_RTViewWidth = Module1.CComponentIO_GetRTViewWidth(component);
			m_RTWindow = Module1.CComponentIO_GetRTWindow(component);
			m_Trace1Type = (XcaliburTraceType)Module1.CComponentIO_GetTraceType(component, 1);
			m_Trace2Type = (XcaliburTraceType)Module1.CComponentIO_GetTraceType(component, 2);
			m_TraceOperator = (XcaliburTraceOperator)Module1.CComponentIO_GetTraceOperator(component);
		}

		/// <summary>
		/// Gets the state of the "Adjust" check box.
		/// </summary>
		/// <value>
		///     the state of the "Adjust" check box as a boolean (true for
		///     checked, false for cleared). </value>
		public bool Adjust
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_Adjust; }
		}

		/// <summary>
		/// Gets the name of the component for which this component is adjusted.
		/// </summary>
		/// <value> the component name for which this component is adjusted. </value>
		public string AdjustedUsing
		{
			get { return m_AdjustedUsing; }
		}

		/// <summary>
		/// Gets the detector type for this component.
		/// </summary>
		/// <value> the detector type for this component. </value>
		public XcaliburDetectorType DetectorType
		{
			get { return m_DetectorType; }
		}

		/// <summary>
		/// Gets the expected retention time (RT) for this component.
		/// </summary>
		/// <value> the expected retention time (RT) for this component. </value>
		public double ExpectedRT
		{
			get { return m_ExpectedRT; }
		}

		/// <summary>
		/// Gets the filter used for the mass range.
		/// </summary>
		/// <value>
		///     the value of the filter used for the mass range as a string, or an
		///     empty string if the detector type is UV/PDA. </value>
		public ScanFilter Filter
		{
			get { return m_XcaliburFilter; }
		}

		/// <summary>
		/// Gets the possible keys (mass range headers) to which this component responds.
		/// </summary>
		/// <value>
		///     the possible keys (mass range headers) to which this component
		///     responds, as a text string. </value>
		public string Keys
		{
			get { return m_Keys; }
		}

		/// <summary>
		/// Gets the masses or wavelengths selected for quantification with Trace #1.
		/// </summary>
		/// <value>
		///     The masses or wavelengths selected for quantification with Trace #1.
		///     The list is empty if no values have been set or if the value of the
		///     trace #1 type is NO_TRACE. </value>
		public XcaliburRangeSelector MassRange1
		{
			get { return m_MassRange1; }
		}

		/// <summary>
		/// Gets the masses or wavelengths selected for quantification with Trace #2.
		/// </summary>
		/// <value>
		///     The masses or wavelengths selected for quantification with Trace #2.
		///     The list is empty if there are no trace #2 values or if the value of
		///     the trace #2 type is NO_TRACE. </value>
		public XcaliburRangeSelector MassRange2
		{
			get { return m_MassRange2; }
		}

		/// <summary>
		/// Indicates if the component will be quantified by the Peak Reference or Peak Area method.
		/// </summary>
		/// <remarks>
		///     <para> Quantitations with a detector type value of UV/PDA always use the Peak Reference
		///     method. </para>
		///     <para>Possible values: Peak Reference Method or Peak Area Method</para>
		/// </remarks>
		/// <value>
		///     Peak Reference Method if the peak is quantified by the Peak Reference
		///     method (the nearest peak to the expected RT within the RT window for
		///     the component), or Peak Area Method if it is quantified by the Peak
		///     Area method (all peaks detected within the window are combined to produce a
		///     result). </value>
		public bool RTReference
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_RTReference; }
		}

		/// <summary>
		/// Gets the width of the RT peak view for this component.
		/// </summary>
		/// <value> the width of the RT peak view for this component. </value>
		/// <remarks>
		///     Quantitations with a detector type value of MS use the RT range (in
		///     seconds) in the form of a zoom view width. Calculations with a
		///     detector type value of MS start at RT-0.5W and end at RT+0.5W
		///     (where W is the value of this property). Quantitations with a
		///     detector type value of UV/PDA calculate baseline-to-baseline
		///     retention time values, starting at the apex minus W/2 + 0.05 and
		///     ending at the apex plus W/2 - 0.05 (in minutes). The apex is
		///     defined as the maximum height of the peak and is equidistant from
		///     the preceding and subsequent spectra.
		/// </remarks>
		public double RTViewWidth
		{
			get { return m_RTViewWidth; }
		}

		/// <summary>
		/// Gets the retention time (RT) window for this component.
		/// </summary>
		/// <value>
		///     The retention time (RT) window, in minutes, for this component.
		/// </value>
		/// <remarks>
		///     If you select the Peak Reference or Peak Area method for this
		///     component to be quantified, you can use the RT Window property to
		///     define a time range within which to identify the component. If the
		///     time range does not exist, the software searches for a base peak.
		///     <para>
		///         Calculations with a detector type value of MS start at
		///         ExpectedRT/6000 -RTWindow and ends at ExpectedRT/6000 +
		///         RTWindow. Calculations with a detector type value of UV/PDA
		///         start at ExpectedRT - RTWindow and end at ExpectedRT +
		///         RTWindow.
		///     </para>
		/// </remarks>
		public double RTWindow
		{
			get { return m_RTWindow; }
		}

		/// <summary>
		/// Gets the value of the trace type 1 (TIC, SIM, and so on.)
		/// </summary>
		/// <value> the value of one of the XcaliburTraceTypes. </value>
		public XcaliburTraceType Trace1Type
		{
			get { return m_Trace1Type; }
		}

		/// <summary>
		/// Gets the value of the trace type 2 (TIC, SIM, and so on.)
		/// </summary>
		/// <value> the value of one of the XcaliburTraceTypes. </value>
		public XcaliburTraceType Trace2Type
		{
			get { return m_Trace2Type; }
		}

		/// <summary>
		/// Gets the operator between Trace1Type and Trace2Type (+, -, *, or /).
		/// </summary>
		/// <value> one of the XcaliburTraceOperators </value>
		public XcaliburTraceOperator TraceOperator
		{
			get { return m_TraceOperator; }
		}

		/// <summary>
		/// Creates a copy of the object with the filter and mass ranges cloned
		/// </summary>
		/// <returns>A copy of the object</returns>
		public virtual Object Clone()
		{
			// The filter and both mass ranges are cloned; the string and value fields are shared
			// or copied by MemberwiseClone.
			XcaliburQuanIdentification identification = (XcaliburQuanIdentification)MemberwiseClone();
			ScanFilter xcaliburFilter = m_XcaliburFilter;
			if (xcaliburFilter != null)
			{
				identification.m_XcaliburFilter = (ScanFilter)xcaliburFilter.Clone();
			}
			XcaliburRangeSelector massRange1 = m_MassRange1;
			if (massRange1 != null)
			{
				identification.m_MassRange1 = (XcaliburRangeSelector)massRange1.Clone();
			}
			XcaliburRangeSelector massRange2 = m_MassRange2;
			if (massRange2 != null)
			{
				identification.m_MassRange2 = (XcaliburRangeSelector)massRange2.Clone();
			}
			return identification;
		}

		internal static unsafe XcaliburQuanIdentification FromXcaliburQuanIdentification(CComponentIO* component)
		{
			return new XcaliburQuanIdentification(component);
		}
	}

	public partial class XcaliburCalibrationLevel : ICloneable
	{
		/// <summary>
		/// Amount of the compound
		/// </summary>
		private double m_Amount;
		/// <summary>
		/// Name of the level
		/// </summary>
		private string m_CallLevel;

		private unsafe XcaliburCalibrationLevel(CLevel* oldObject)
		{
			m_Amount = Module1.CLevel_GetAmount(oldObject);
			m_CallLevel = new string(Module1.CLevel_GetName(oldObject));
		}

		/// <summary>
		/// Gets the amount of the component.
		/// </summary>
		/// <value> the amount of the component at this calibration level. </value>
		public double Amount
		{
			get { return m_Amount; }
		}

		/// <summary>
		/// Gets the type (name) of the calibration level.
		/// </summary>
		/// <value> the type (name) of the calibration level. </value>
		public string CalLevel
		{
			get { return m_CallLevel; }
		}

		/// <summary>
		/// Creates a shallow copy of the object
		/// </summary>
		/// <returns>A shallow copy of the object</returns>
		public virtual Object Clone()
		{
			// A shallow copy is enough here, because the amount is a double and the level name is
			// an immutable string.
			return MemberwiseClone();
		}

		internal static unsafe XcaliburCalibrationLevel FromXcaliburCalibrationLevel(CLevel* oldObject)
		{
			return new XcaliburCalibrationLevel(oldObject);
		}
	}

}
