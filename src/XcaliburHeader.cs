namespace ThermoFisher.Foundation.IO
{
    using System;

    /// <summary>
    /// Header of a results, quan, processing method or calibration file. The values are copied
    /// from the native header when the file is opened, so the object does not depend on the
    /// native file afterwards.
    /// </summary>
    public class XcaliburHeader : ICloneable
    {
        internal int m_ID;
        internal ushort m_Revision;
        internal ushort m_FileType;
        internal int m_TimesEdited;
        internal int m_TimesCalibrated;

        private unsafe XcaliburHeader(CHeader* pHeader)
        {
            this.m_ID = Module1.CHeader_GetFileId(pHeader);
            this.m_Revision = Module1.CHeader_GetRevision(pHeader);
            this.m_FileType = Module1.CHeader_GetFileType(pHeader);
            this.m_TimesEdited = Module1.CHeader_GetTimesEdited(pHeader);
            this.m_TimesCalibrated = Module1.CHeader_GetTimesCalibrated(pHeader);
        }

        /// <summary>
        /// Every field is a value type, so a shallow copy is a full copy.
        /// </summary>
        public virtual object Clone()
        {
            return (XcaliburHeader) base.MemberwiseClone();
        }

        internal static unsafe XcaliburHeader FromXcaliburHeader(CHeader* pHeader)
        {
            return new XcaliburHeader(pHeader);
        }

        public int ID
        {
            get
            {
                return this.m_ID;
            }
        }

        public ushort Revision
        {
            get
            {
                return this.m_Revision;
            }
        }

        /// <summary>
        /// File type code, one of the Header.FileIOFileTypes values.
        /// </summary>
        public ushort FileType
        {
            get
            {
                return this.m_FileType;
            }
        }

        public int TimesEdited
        {
            get
            {
                return this.m_TimesEdited;
            }
        }

        public int TimesCalibrated
        {
            get
            {
                return this.m_TimesCalibrated;
            }
        }
    }
}
