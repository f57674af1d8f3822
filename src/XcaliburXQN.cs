namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class XcaliburXQN : ICloneable, IDisposable
    {
        internal XcaliburBracketGroupCollection m_bracketColl;
        internal XcaliburBracketType m_bracketTypes;
        internal XcaliburHeader m_header;
        internal string m_FileName;
        internal bool m_IsNewFile;
        private unsafe CXQNFile* pXcaliburQuanFile;
        private static Resources ResLoader;

        static XcaliburXQN()
        {
        }

        /// <summary>
        /// Opens the native quan file and copies its header, bracketing type and bracket groups.
        /// A read-only open of a missing file throws FileNotFoundException; a file the native side
        /// cannot open throws IOException.
        /// </summary>
        private unsafe XcaliburXQN(string fileName, bool @readonly)
        {
            bool exists = System.IO.File.Exists(fileName);
            if (@readonly && !exists)
            {
                throw new System.IO.FileNotFoundException("The quan file does not exist.", fileName);
            }
            fixed (char* pFileName = fileName)
            {
                this.pXcaliburQuanFile = Module1.CXQNFile_Open(pFileName, @readonly ? 1 : 0);
            }
            if (this.pXcaliburQuanFile == null)
            {
                throw new System.IO.IOException("The quan file could not be opened: " + fileName);
            }
            this.m_FileName = fileName;
            this.m_IsNewFile = !exists;
            this.m_header = XcaliburHeader.FromXcaliburHeader(Module1.CXQNFile_GetHeader(this.pXcaliburQuanFile));
            this.m_bracketTypes = (XcaliburBracketType) Module1.CXQNFile_GetBracketType(this.pXcaliburQuanFile);
            this.m_bracketColl = XcaliburBracketGroupCollection.FromXcaliburBracketGroupCollection(this.pXcaliburQuanFile);
        }

        /// <summary>
        /// Deep copy of the brackets and header. The copy holds no native handle, so disposing
        /// it leaves the original's native file alone.
        /// </summary>
        public virtual unsafe object Clone()
        {
            XcaliburXQN xqn = (XcaliburXQN) base.MemberwiseClone();
            xqn.pXcaliburQuanFile = null;
            if (this.m_bracketColl != null)
            {
                xqn.m_bracketColl = (XcaliburBracketGroupCollection) this.m_bracketColl.Clone();
            }
            if (this.m_header != null)
            {
                xqn.m_header = (XcaliburHeader) this.m_header.Clone();
            }
            return xqn;
        }

        /// <summary>
        /// The readonly flag is passed straight to the constructor.
        /// </summary>
        public static XcaliburXQN FromFile(string fileName, [MarshalAs(UnmanagedType.U1)] bool @readonly)
        {
            return new XcaliburXQN(fileName, @readonly);
        }

        /// <summary>
        /// Both paths close the native file, free it and set the pointer to null, so a second
        /// call does nothing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            CXQNFile* pQuanFile = this.pXcaliburQuanFile;
            if (pQuanFile != null)
            {
                Module1.CXQNFile_Close(pQuanFile);
                Module1.delete(pQuanFile);
                this.pXcaliburQuanFile = null;
            }
        }

        /// <summary>
        /// Releases native resources and suppresses finalization, so cleanup runs only once.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public XcaliburBracketGroupCollection BracketGroups
        {
            get
            {
                return this.m_bracketColl;
            }
        }

        public XcaliburBracketType BrackettingType
        {
            get
            {
                return this.m_bracketTypes;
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
                return this.m_header;
            }
        }

        public bool NewFile
        {
            get
            {
                return this.m_IsNewFile;
            }
        }
    }
}
