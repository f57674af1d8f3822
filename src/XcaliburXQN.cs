namespace ThermoFisher.Foundation.IO
{
    using System;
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
        /// Deep copy of the brackets and header. The native handle is copied as well, so both
        /// objects point at the same native file.
        /// </summary>
        public virtual object Clone()
        {
            XcaliburXQN xqn = (XcaliburXQN) base.MemberwiseClone();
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
