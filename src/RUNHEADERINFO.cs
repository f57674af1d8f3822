/*
 * Wraps one fixed-size native run header record and exposes each of its fields as a read/write
 * property, reading or writing at a fixed byte offset from the owned pointer. Numeric fields are
 * read and written in place as short, int, long or double. Text fields are null-terminated UTF-16
 * buffers of fixed width: a read scans to the terminator, and a write marshals the string to
 * unmanaged memory, copies it with wcscpy_s within the buffer's width and frees the temporary
 * copy. Each instance owns its own record: the constructors allocate it, Clone and the internal
 * constructor copy whole records byte for byte, the implicit conversion hands out the raw pointer
 * while keeping ownership, and Dispose deletes it. Every property access needs the record still
 * allocated, so all reads and writes must come before Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace ThermoFisher.Foundation.IO
{
    public partial class RUNHEADERINFO : ICloneable, IDisposable
    {
        /// <summary>
        /// The owned native record. Every property computes its field address as this pointer plus
        /// a byte offset. An explicit Dispose sets it to null.
        /// </summary>
        private unsafe runheader* m_pRunHeaderInfo;

        /// <summary>
        /// Deletes the owned record but leaves the field holding the deleted address.
        /// </summary>
        private unsafe void __dtor()
        {
            Module1.delete(this.m_pRunHeaderInfo);
        }

        /// <summary>
        /// Reached from Dispose(false), the finalization path. Like __dtor, it deletes the record
        /// and leaves the field unchanged.
        /// </summary>
        private unsafe void __finalize()
        {
            Module1.delete(this.m_pRunHeaderInfo);
        }

        /// <summary>
        /// Returns the owned pointer itself, not a copy. Writes through it change this instance's
        /// properties, and the receiver must neither delete it nor keep it past Dispose. After an
        /// explicit Dispose it returns null.
        /// </summary>
        public static unsafe implicit operator runheader*(RUNHEADERINFO runHeaderInfo)
        {
            return runHeaderInfo.m_pRunHeaderInfo;
        }

        /// <summary>
        /// Size in bytes of the native run header record: the last field, InstrumentType, ends at
        /// offset 7576.
        /// </summary>
        private const uint RunHeaderSize = 7576u;

        /// <summary>
        /// Allocates a run header record of its own, which this instance owns and deletes on
        /// Dispose.
        /// </summary>
        public unsafe RUNHEADERINFO()
        {
            // The allocation uses the same byte count that FromRunHeaderInfo copies, so a copy
            // fills the whole record and stays inside it.
            this.m_pRunHeaderInfo = (runheader*)Module1.@new(RunHeaderSize);
        }

        /// <summary>
        /// Allocates a record of its own and copies the source record into it, so the source stays
        /// owned by the caller and a clone can be disposed separately from the original.
        /// </summary>
        internal unsafe RUNHEADERINFO(runheader* source)
        {
            this.m_pRunHeaderInfo = (runheader*)Module1.@new(RunHeaderSize);
            // The allocation has to come first because FromRunHeaderInfo writes through
            // m_pRunHeaderInfo, which must already point at RunHeaderSize bytes.
            this.FromRunHeaderInfo(source);
        }

        /// <summary>
        /// Copies the whole source record into the record this instance owns. The source is only
        /// read and stays owned by the caller.
        /// </summary>
        internal unsafe void FromRunHeaderInfo(runheader* source)
        {
            // Destination size and bytes to copy are both RunHeaderSize. The copy therefore takes
            // the full record, including bytes no property here maps, and the source must be
            // readable for all 7576 bytes.
            Buffer.MemoryCopy(source, this.m_pRunHeaderInfo, RunHeaderSize, RunHeaderSize);
        }

        /// <summary>
        /// Builds a second wrapper over a newly allocated copy through the internal constructor.
        /// The result is typed object and needs a cast back to RUNHEADERINFO, and later writes to
        /// either instance do not reach the other.
        /// </summary>
        public virtual unsafe object Clone()
        {
            return new RUNHEADERINFO(this.m_pRunHeaderInfo);
        }

        /// <summary>
        /// A 16-bit field at offset 0, the start of the record. Bytes 2 and 3 lie between it and
        /// DataSetID at 4, and neither accessor touches them.
        /// </summary>
        public unsafe short Revision
        {
            get
            {
                return *((short*)this.m_pRunHeaderInfo);
            }
            set
            {
                short* pField = (short*)this.m_pRunHeaderInfo;
                *pField = value;
            }
        }

        public unsafe int DataSetID
        {
            get
            {
                // The int fields DataSetID through FileFlag sit back to back at offsets 4, 8, 12,
                // 16, 20 and 24, four bytes each. Setters write the value as given, with no range
                // check.
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 4);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 4);
                *pField = value;
            }
        }

        public unsafe int FirstSpectrum
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 8);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 8);
                *pField = value;
            }
        }

        public unsafe int LastSpectrum
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 12);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 12);
                *pField = value;
            }
        }

        public unsafe int NumStatusLog
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 16);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 16);
                *pField = value;
            }
        }

        public unsafe int NumErrorLog
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 20);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 20);
                *pField = value;
            }
        }

        public unsafe int FileFlag
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 24);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 24);
                *pField = value;
            }
        }

        /// <summary>
        /// The 64-bit file positions are stored near the end of the record, away from the counts
        /// above. SpectPos is at 7408, followed by PacketPos, StatusLogPos, ErrorLogPos and
        /// RunHeaderPos eight bytes apart, up to 7440.
        /// </summary>
        public unsafe long SpectPos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7408);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7408);
                *pField = value;
            }
        }

        public unsafe long PacketPos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7416);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7416);
                *pField = value;
            }
        }

        public unsafe long StatusLogPos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7424);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7424);
                *pField = value;
            }
        }

        public unsafe long ErrorLogPos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7432);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7432);
                *pField = value;
            }
        }

        /// <summary>
        /// MaxPacket is 16 bits at offset 44 and MaxIntegIntensity starts at 48, so bytes 46 and 47
        /// lie between them. Bytes 28 through 43, between FileFlag and MaxPacket, are not touched
        /// by any property in this file and are only carried along by the whole-record copy.
        /// </summary>
        public unsafe short MaxPacket
        {
            get
            {
                short* pField = (short*)((byte*)this.m_pRunHeaderInfo + 44);
                return *pField;
            }
            set
            {
                short* pField = (short*)((byte*)this.m_pRunHeaderInfo + 44);
                *pField = value;
            }
        }

        public unsafe double MaxIntegIntensity
        {
            get
            {
                // The eight bytes at 48 are read as a double in place, with no conversion. The
                // doubles MaxIntegIntensity, LowMass, HighMass, StartTime and EndTime follow one
                // another at 48, 56, 64, 72 and 80.
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 48);
                return *pField;
            }
            set
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 48);
                *pField = value;
            }
        }

        public unsafe double LowMass
        {
            get
            {
                // LowMass and HighMass are independent fields. Nothing here requires LowMass to be
                // below HighMass, and either can be written alone.
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 56);
                return *pField;
            }
            set
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 56);
                *pField = value;
            }
        }

        public unsafe double HighMass
        {
            get
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 64);
                return *pField;
            }
            set
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 64);
                *pField = value;
            }
        }

        public unsafe double StartTime
        {
            get
            {
                // StartTime and EndTime are neighbouring doubles at 72 and 80. Neither setter
                // checks the other value, so their order is left to the caller.
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 72);
                return *pField;
            }
            set
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 72);
                *pField = value;
            }
        }

        public unsafe double EndTime
        {
            get
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 80);
                return *pField;
            }
            set
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 80);
                *pField = value;
            }
        }

        /// <summary>
        /// MaxIntensity is a 32-bit int at 88, unlike MaxIntegIntensity at 48, which is a double.
        /// </summary>
        public unsafe int MaxIntensity
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 88);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 88);
                *pField = value;
            }
        }

        public unsafe int InstrumentID
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 92);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 92);
                *pField = value;
            }
        }

        public unsafe short Inlet
        {
            get
            {
                // Inlet and ErrorFlag are 16-bit fields at 96 and 98. SampleVolume starts at 104,
                // leaving bytes 100 to 103 unmapped here.
                short* pField = (short*)((byte*)this.m_pRunHeaderInfo + 96);
                return *pField;
            }
            set
            {
                short* pField = (short*)((byte*)this.m_pRunHeaderInfo + 96);
                *pField = value;
            }
        }

        public unsafe short ErrorFlag
        {
            get
            {
                short* pField = (short*)((byte*)this.m_pRunHeaderInfo + 98);
                return *pField;
            }
            set
            {
                short* pField = (short*)((byte*)this.m_pRunHeaderInfo + 98);
                *pField = value;
            }
        }

        public unsafe double SampleVolume
        {
            get
            {
                // SampleVolume, SampleAmount and InjVolume are doubles at 104, 112 and 128. Their
                // unit strings are separate fields at 560, 568 and 576, and these numbers are
                // never converted or checked against them.
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 104);
                return *pField;
            }
            set
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 104);
                *pField = value;
            }
        }

        public unsafe double SampleAmount
        {
            get
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 112);
                return *pField;
            }
            set
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 112);
                *pField = value;
            }
        }

        public unsafe short VialNumber
        {
            get
            {
                // VialNumber is 16 bits at 120, and InjVolume follows at 128.
                short* pField = (short*)((byte*)this.m_pRunHeaderInfo + 120);
                return *pField;
            }
            set
            {
                short* pField = (short*)((byte*)this.m_pRunHeaderInfo + 120);
                *pField = value;
            }
        }

        public unsafe double InjVolume
        {
            get
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 128);
                return *pField;
            }
            set
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 128);
                *pField = value;
            }
        }

        public unsafe char[] Flags
        {
            get
            {
                int index;
                // Always returns a new array of exactly 8 chars, one for each byte from 136 to
                // 143, each byte widened to a char from 0 to 255. Zero bytes come back as null
                // characters rather than ending the array, and changing the returned array does
                // not change the record.
                char[] flags = new char[8];
                for (index = 0; index < 8; ++index)
                {
                    flags[index] = (char)*((byte*)this.m_pRunHeaderInfo + 136 + index);
                }
                return flags;
            }
            set
            {
                int count;
                int length = value.Length;
                // At most 8 characters are written. A longer array is cut off, and a shorter one
                // leaves the bytes past its length unchanged. For example, setting {'A','B'}
                // writes 65 at 136 and 66 at 137 and keeps 138 to 143 as they were.
                if (length > 8)
                {
                    count = 8;
                }
                else
                {
                    count = length;
                }
                int index = 0;
                // The check before the do-while keeps an empty array from writing anything.
                if (index < count)
                {
                    // Convert.ToByte throws OverflowException for a char above 255. Any bytes
                    // written for earlier chars in the same call stay written.
                    do
                    {
                        *((byte*)this.m_pRunHeaderInfo + 136 + index) = Convert.ToByte(value[index]);
                        index++;
                    }
                    while (index < count);
                }
            }
        }

        public unsafe string AcqFile
        {
            get
            {
                // Reads from offset 144 up to the first null wide character, so the length of the
                // result depends on where the terminator sits, not on the 34-character buffer
                // width.
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 144));
            }
            set
            {
                // StringToHGlobalUni makes a null-terminated unmanaged UTF-16 copy for wcscpy_s to
                // read from, and FreeHGlobal releases it once the copy is done.
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                // The count 34 is in wide characters including the terminator. That is 68 bytes,
                // and 144 + 68 = 212, exactly where InstDesc begins, so the limit keeps the write
                // inside this field.
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 144), 34u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string InstDesc
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 212));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                // InstDesc takes at most 10 wide characters including the terminator, so 9
                // visible characters at most.
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 212), 10u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string AcqDate
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 232));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                // AcqDate holds 20 wide characters, 40 bytes, running from 232 to 272, where
                // Operator begins. InstDesc's 10 characters, 212 + 20 bytes, end exactly at 232.
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 232), 20u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string Operator
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 272));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                // Operator and Comment1 are 40 wide characters each, 80 bytes, spanning 272 to 352
                // and 352 to 432.
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 272), 40u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string Comment1
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 352));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 352), 40u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string Comment2
        {
            get
            {
                // Comment2 starts at 432 and spans 128 bytes, ending at 560, where the first units
                // field starts.
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 432));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                // Comment2 allows 64 wide characters, more than Comment1.
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 432), 64u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string SampleVolUnits
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 560));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                // The units fields allow 4 wide characters including the terminator, so a units
                // string can have at most 3 characters.
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 560), 4u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string SampleAmountUnits
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 568));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                // The three units buffers are 8 bytes each, at 560, 568 and 576. InAcquisition
                // follows at 584.
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 568), 4u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string InjAmountUnits
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 576));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 576), 4u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe int InAcquisition
        {
            get
            {
                // InAcquisition at 584 is the last field before the path block. ScanEventsFile
                // starts at 592, leaving bytes 588 to 591 untouched here.
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 584);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 584);
                *pField = value;
            }
        }

        /// <summary>
        /// RunHeaderPos at 7440 closes the run of five positions that starts with SpectPos at 7408.
        /// </summary>
        public unsafe long RunHeaderPos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7440);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7440);
                *pField = value;
            }
        }

        public unsafe string ScanEventsFile
        {
            get
            {
                // Each path buffer is 260 wide characters, 520 bytes, so the paths follow every
                // 520 bytes: 592, 1112, 1632, 2152, 2672 and 3192.
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 592));
            }
            set
            {
                // The file-path fields below all follow the same copy-then-free pattern, each with
                // a 260 wide-character limit.
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                // A path of 260 or more characters does not fit once the terminator is counted,
                // and wcscpy_s treats it as an error.
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 592), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string TuneDataFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 1112));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 1112), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string DataPktFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 1632));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 1632), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string SpectrumFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 2152));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 2152), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string StatusLogFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 2672));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 2672), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string ErrorLogFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 3192));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 3192), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe double MassResolution
        {
            get
            {
                // ErrorLogFile ends at 3192 + 520 = 3712, where MassResolution begins.
                // ExpectedRunTime follows at 3720, and a second run of path buffers starts at
                // 3728.
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 3712);
                return *pField;
            }
            set
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 3712);
                *pField = value;
            }
        }

        public unsafe double ExpectedRunTime
        {
            get
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 3720);
                return *pField;
            }
            set
            {
                double* pField = (double*)((byte*)this.m_pRunHeaderInfo + 3720);
                *pField = value;
            }
        }

        public unsafe string InstIDFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 3728));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 3728), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string InstScanEventsFile
        {
            get
            {
                // The second path run is at 3728, 4248, 4768, 5288, 5808, 6328 and 6848, each 520
                // bytes after the previous one. The last, TuneDataHeaderFile, ends at 7368.
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 4248));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 4248), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string TrailerScanEventsFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 4768));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 4768), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string TrailerHeaderFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 5288));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 5288), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string TrailerExtraFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 5808));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 5808), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string StatusLogHeaderFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 6328));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 6328), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        public unsafe string TuneDataHeaderFile
        {
            get
            {
                return new string((char*)((byte*)this.m_pRunHeaderInfo + 6848));
            }
            set
            {
                char* pValue = (char*)(void*)Marshal.StringToHGlobalUni(value);
                Module1.wcscpy_s((char*)((byte*)this.m_pRunHeaderInfo + 6848), 260u, pValue);
                Marshal.FreeHGlobal(new IntPtr((void*)pValue));
            }
        }

        /// <summary>
        /// TrailerScanEventsPos and TrailerExtraPos continue the position run after RunHeaderPos,
        /// at 7448 and 7456.
        /// </summary>
        public unsafe long TrailerScanEventsPos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7448);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7448);
                *pField = value;
            }
        }

        public unsafe long TrailerExtraPos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7456);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7456);
                *pField = value;
            }
        }

        public unsafe int NumTrailerScanEvents
        {
            get
            {
                // The counts NumTrailerScanEvents, NumTrailerExtra and NumTuneData sit at 7376,
                // 7380 and 7384, stored apart from their positions. Writing a count changes no
                // position, and writing a position changes no count.
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7376);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7376);
                *pField = value;
            }
        }

        public unsafe int NumTrailerExtra
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7380);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7380);
                *pField = value;
            }
        }

        public unsafe int NumTuneData
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7384);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7384);
                *pField = value;
            }
        }

        public unsafe XcaliburDetectorType EnumVirtualDeviceType
        {
            get
            {
                // The stored int is cast to the enum without a check, so a number with no named
                // member still reads back as that number. The setter stores the value converted to
                // int.
                return (XcaliburDetectorType)(*((int*)((byte*)this.m_pRunHeaderInfo + 7464)));
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7464);
                *pField = (int)value;
            }
        }

        public unsafe int VirtualDeviceIndex
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7468);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7468);
                *pField = value;
            }
        }

        public unsafe long Offset
        {
            get
            {
                // Offset is a 64-bit field at 7472, after the device type and index at 7464 and
                // 7468.
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7472);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7472);
                *pField = value;
            }
        }

        public unsafe int ToleranceUnit
        {
            get
            {
                // ToleranceUnit and FilterMassPrecision sit at 7400 and 7404, just before SpectPos
                // at 7408. The 12 bytes from 7388 to 7399 after NumTuneData are not mapped by any
                // property in this file.
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7400);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7400);
                *pField = value;
            }
        }

        public unsafe int FilterMassPrecision
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7404);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7404);
                *pField = value;
            }
        }

        public unsafe long Extra0Pos
        {
            get
            {
                // The six extra blocks repeat a 16-byte pattern starting at 7480: an 8-byte
                // position followed by a 4-byte count. ExtraNPos is at 7480 + 16N and ExtraNCount
                // at 7488 + 16N, so for N = 5 that gives 7560 and 7568.
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7480);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7480);
                *pField = value;
            }
        }

        public unsafe int Extra0Count
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7488);
                // Each count is a 32-bit int. For blocks 0 to 4, the four bytes after the count,
                // up to the next position, are not written by any property here.
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7488);
                *pField = value;
            }
        }

        public unsafe long Extra1Pos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7496);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7496);
                *pField = value;
            }
        }

        public unsafe int Extra1Count
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7504);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7504);
                *pField = value;
            }
        }

        public unsafe long Extra2Pos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7512);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7512);
                *pField = value;
            }
        }

        public unsafe int Extra2Count
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7520);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7520);
                *pField = value;
            }
        }

        public unsafe long Extra3Pos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7528);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7528);
                *pField = value;
            }
        }

        public unsafe int Extra3Count
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7536);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7536);
                *pField = value;
            }
        }

        public unsafe long Extra4Pos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7544);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7544);
                *pField = value;
            }
        }

        public unsafe int Extra4Count
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7552);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7552);
                *pField = value;
            }
        }

        public unsafe long Extra5Pos
        {
            get
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7560);
                return *pField;
            }
            set
            {
                long* pField = (long*)((byte*)this.m_pRunHeaderInfo + 7560);
                *pField = value;
            }
        }

        public unsafe int Extra5Count
        {
            get
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7568);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7568);
                *pField = value;
            }
        }

        public unsafe int InstrumentType
        {
            get
            {
                // InstrumentType fills the four bytes after Extra5Count, 7572 to 7575, the last
                // bytes of the record. Its end equals RunHeaderSize, and any field placed past
                // 7576 would lie outside the allocation.
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7572);
                return *pField;
            }
            set
            {
                int* pField = (int*)((byte*)this.m_pRunHeaderInfo + 7572);
                *pField = value;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // An explicit Dispose deletes the native record directly and clears the pointer, so a
            // second Dispose deletes nothing. The finalizer path goes through __finalize, which
            // deletes the same record.
            if (disposing)
            {
                // The delete needs the pointer, so clearing comes after it. Once the field is
                // null, the implicit operator returns null, and any property access reads or
                // writes at a small offset from null.
                Module1.delete(this.m_pRunHeaderInfo);
                this.m_pRunHeaderInfo = null;
            }
            else
            {
                // On the finalization path the record is deleted and the field keeps its old
                // value.
                this.__finalize();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // SuppressFinalize runs after the delete so the runtime does not later finalize this
            // object and reach __finalize for a record already released. If Dispose(true) throws
            // first, finalization stays scheduled.
            GC.SuppressFinalize(this);
        }
    }
}
