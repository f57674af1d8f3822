/*
 * Opens an Xcalibur results file through native code and copies its header, sample, raw file info,
 * processing method, performed flags and detected peaks into managed objects. It keeps the native
 * handle until the handle is released. FromFile always opens read-only. Disposing closes and frees
 * the native file with one close, delete and clear sequence. Afterwards the properties still
 * return the fields set during construction.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class XcaliburResults : ICloneable, IDisposable
    {
        internal XcaliburDetectedQualPeakCollection m_DetectedQualPeaks;
        internal XcaliburDetectedQuanPeakCollection m_DetectedQuanPeaks;
        internal string m_FileName;
        internal XcaliburHeader m_Header;
        internal bool m_LibrarySearchPerformed;
        internal bool m_NewFile;
        internal XcaliburProcessingMethod m_ProcessingMethod;
        internal bool m_QualPeakDetectionPerformed;
        internal bool m_QualPerformed;
        internal bool m_QuanPerformed;
        internal XcaliburRawInfo m_RawInfo;
        internal bool m_ReadOnly;
        internal XcaliburSample m_Sample;
        internal bool m_SpecEnhancementPerformed;
        /// <summary>
        /// Native results file handle: non-null from a successful open until release, and null in
        /// every clone.
        /// </summary>
        private unsafe CRsltFile* pRsltFile;
        private static Resources ResLoader;

        static XcaliburResults()
        {
        }

        /// <summary>
        /// Opens the native results file and copies its header, sample, raw file info, processing
        /// method, performed flags and detected peaks. The processing method wrapper does not own
        /// the native method, which belongs to the results file. A read-only open of a missing
        /// file throws FileNotFoundException; a file the native side cannot open throws
        /// IOException.
        /// </summary>
        private unsafe XcaliburResults(string fileName, bool readOnly)
        {
            // Checked before the native open, so NewFile records whether the file existed before
            // this object opened it.
            bool exists = System.IO.File.Exists(fileName);
            if (readOnly && !exists)
            {
                throw new System.IO.FileNotFoundException("The results file does not exist.", fileName);
            }
            // fixed pins the string and gives a pointer to its null-terminated characters. That
            // pointer is valid only inside this block, which is why the native open happens here.
            fixed (char* pFileName = fileName)
            {
                this.pRsltFile = Module1.CRsltFile_Open(pFileName, readOnly ? 1 : 0);
            }
            // A null handle means the native open failed; throwing here ends construction before
            // any field is read through the handle.
            if (this.pRsltFile == null)
            {
                throw new System.IO.IOException("The results file could not be opened: " + fileName);
            }
            this.m_FileName = fileName;
            this.m_ReadOnly = readOnly;
            this.m_NewFile = !exists;
            // Each wrapper below reads from the open handle, so all of them must come after the
            // null check.
            this.m_Header = XcaliburHeader.FromXcaliburHeader(Module1.CRsltFile_GetHeader(this.pRsltFile));
            this.m_Sample = XcaliburSample.FromXcaliburSample(Module1.CRsltFile_GetSeqRow(this.pRsltFile));
            this.m_RawInfo = XcaliburRawInfo.FromXcaliburRawInfo(Module1.CRsltFile_GetRawfileInfo(this.pRsltFile));
            this.m_ProcessingMethod = new XcaliburProcessingMethod(Module1.CRsltFile_GetProcMethod(this.pRsltFile));
            // The native getters return ints, and any nonzero value is taken as true.
            this.m_QuanPerformed = Module1.CRsltFile_GetQuanPerformed(this.pRsltFile) != 0;
            this.m_QualPerformed = Module1.CRsltFile_GetQualPerformed(this.pRsltFile) != 0;
            this.m_QualPeakDetectionPerformed = Module1.CRsltFile_GetQualPeakDetectionPerformed(this.pRsltFile) != 0;
            this.m_LibrarySearchPerformed = Module1.CRsltFile_GetLibrarySearchPerformed(this.pRsltFile) != 0;
            this.m_SpecEnhancementPerformed = Module1.CRsltFile_GetSpecEnhancementPerformed(this.pRsltFile) != 0;
            this.m_DetectedQuanPeaks = XcaliburDetectedQuanPeakCollection.FromXcaliburDetectedQuanPeakCollection(this.pRsltFile);
            this.m_DetectedQualPeaks = XcaliburDetectedQualPeakCollection.FromXcaliburDetectedQualPeakCollection(this.pRsltFile);
        }

        /// <summary>
        /// Deep copy of the child objects. The copy does not take the native handle, so only the
        /// original frees the file.
        /// </summary>
        public virtual unsafe object Clone()
        {
            XcaliburResults results = (XcaliburResults) base.MemberwiseClone();
            results.pRsltFile = null;
            if (this.m_DetectedQualPeaks != null)
            {
                results.m_DetectedQualPeaks = (XcaliburDetectedQualPeakCollection) this.m_DetectedQualPeaks.Clone();
            }
            if (this.m_DetectedQuanPeaks != null)
            {
                results.m_DetectedQuanPeaks = (XcaliburDetectedQuanPeakCollection) this.m_DetectedQuanPeaks.Clone();
            }
            if (this.m_Header != null)
            {
                results.m_Header = (XcaliburHeader) this.m_Header.Clone();
            }
            if (this.m_ProcessingMethod != null)
            {
                results.m_ProcessingMethod = (XcaliburProcessingMethod) this.m_ProcessingMethod.Clone();
            }
            if (this.m_RawInfo != null)
            {
                results.m_RawInfo = (XcaliburRawInfo) this.m_RawInfo.Clone();
            }
            if (this.m_Sample != null)
            {
                results.m_Sample = (XcaliburSample) this.m_Sample.Clone();
            }
            return results;
        }

        /// <summary>
        /// Close comes before delete because delete frees the object that the close call works on.
        /// Clearing the field afterwards makes a second call do nothing.
        /// </summary>
        private unsafe void ReleaseResultsFile()
        {
            CRsltFile* pRsltFile = this.pRsltFile;
            if (pRsltFile != null)
            {
                QfbUtilities.CRsltFile_CloseResults(pRsltFile);
                QfbUtilities.delete(pRsltFile);
                this.pRsltFile = null;
            }
        }

        private unsafe void CloseResults()
        {
            CRsltFile* pRsltFile = this.pRsltFile;
            if (pRsltFile != null)
            {
                QfbUtilities.CRsltFile_CloseResults(pRsltFile);
                QfbUtilities.delete(pRsltFile);
                this.pRsltFile = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool fSuppressFinalize)
        {
            // Dispose() passes true. The false path goes through FinalizeResultsFile, which runs
            // the same close, delete and clear steps, so both paths end with a null handle.
            if (fSuppressFinalize)
            {
                CRsltFile* pRsltFile = this.pRsltFile;
                if (pRsltFile != null)
                {
                    QfbUtilities.CRsltFile_CloseResults(pRsltFile);
                    QfbUtilities.delete(pRsltFile);
                    this.pRsltFile = null;
                }
            }
            else
            {
                this.FinalizeResultsFile();
            }
        }

        private unsafe void FinalizeResultsFile()
        {
            CRsltFile* pRsltFile = this.pRsltFile;
            if (pRsltFile != null)
            {
                QfbUtilities.CRsltFile_CloseResults(pRsltFile);
                QfbUtilities.delete(pRsltFile);
                this.pRsltFile = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed only after the call above has released the native file.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Always opens read-only, so a missing file throws FileNotFoundException and an object
        /// returned here always has NewFile false.
        /// </summary>
        public static XcaliburResults FromFile(string fileName)
        {
            return new XcaliburResults(fileName, true);
        }

        public XcaliburDetectedQualPeakCollection DetectedQualPeaks
        {
            get
            {
                return this.m_DetectedQualPeaks;
            }
        }

        public XcaliburDetectedQuanPeakCollection DetectedQuanPeaks
        {
            get
            {
                return this.m_DetectedQuanPeaks;
            }
        }

        public string FileName
        {
            get
            {
                return this.m_FileName;
            }
        }

        public XcaliburHeader Header
        {
            get
            {
                return this.m_Header;
            }
        }

        public bool LibrarySearchPerformed
        {
            get
            {
                return this.m_LibrarySearchPerformed;
            }
        }

        /// <summary>
        /// True only when the file did not exist when the constructor ran.
        /// </summary>
        public bool NewFile
        {
            get
            {
                return this.m_NewFile;
            }
        }

        public bool QualPeakDetectionPerformed
        {
            get
            {
                return this.m_QualPeakDetectionPerformed;
            }
        }

        public bool QualPerformed
        {
            get
            {
                return this.m_QualPerformed;
            }
        }

        public bool QuanPerformed
        {
            get
            {
                return this.m_QuanPerformed;
            }
        }

        public bool SpecEnhancementPerformed
        {
            get
            {
                return this.m_SpecEnhancementPerformed;
            }
        }

        public XcaliburProcessingMethod ProcessingMethod
        {
            get
            {
                return this.m_ProcessingMethod;
            }
        }

        /// <summary>
        /// Detector types, counts per type and user labels, all copied at construction.
        /// </summary>
        public XcaliburRawInfo RawInfo
        {
            get
            {
                return this.m_RawInfo;
            }
        }

        /// <summary>
        /// The sequence row stored in the results file, copied by XcaliburSample at construction.
        /// </summary>
        public XcaliburSample Sample
        {
            get
            {
                return this.m_Sample;
            }
        }
    }
}
