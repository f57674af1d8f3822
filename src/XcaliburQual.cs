namespace ThermoFisher.Foundation.IO
{
    using System;

    /// <summary>
    /// Qual part of a processing method: spectrum enhancement and the libraries available for
    /// library search.
    /// </summary>
    public class XcaliburQual : ICloneable
    {
        internal XcaliburEnhancementType m_EnhancementType;
        internal XcaliburAvailableLibraryCollection m_AvailableLibraries;

        /// <summary>
        /// Libraries are read in native order 0 to count-1.
        /// </summary>
        private unsafe XcaliburQual(CProcMethod* pProcMethod)
        {
            this.m_EnhancementType = (XcaliburEnhancementType) Module1.CProcMethod_GetEnhancementType(pProcMethod);
            this.m_AvailableLibraries = XcaliburAvailableLibraryCollection.FromXcaliburAvailableLibraryCollection();
            int libraryCount = Module1.CProcMethod_GetLibraryCount(pProcMethod);
            for (int i = 0; i < libraryCount; i++)
            {
                XcaliburAvailableLibrary library = XcaliburAvailableLibrary.FromXcaliburAvailableLibrary(new string(Module1.CProcMethod_GetLibraryName(pProcMethod, i)));
                this.m_AvailableLibraries.Add(i, library);
            }
        }

        /// <summary>
        /// Deep copy: the library collection is cloned.
        /// </summary>
        public virtual object Clone()
        {
            XcaliburQual qual = (XcaliburQual) base.MemberwiseClone();
            if (this.m_AvailableLibraries != null)
            {
                qual.m_AvailableLibraries = (XcaliburAvailableLibraryCollection) this.m_AvailableLibraries.Clone();
            }
            return qual;
        }

        internal static unsafe XcaliburQual FromXcaliburQual(CProcMethod* pProcMethod)
        {
            return new XcaliburQual(pProcMethod);
        }

        /// <summary>
        /// Gets the libraries available for library search.
        /// </summary>
        public XcaliburAvailableLibraryCollection AvailableLibraries
        {
            get
            {
                return this.m_AvailableLibraries;
            }
        }

        /// <summary>
        /// Gets the spectrum enhancement type.
        /// </summary>
        public XcaliburEnhancementType EnhancementType
        {
            get
            {
                return this.m_EnhancementType;
            }
        }
    }
}
