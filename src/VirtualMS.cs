using System;

namespace ThermoFisher.Foundation.IO
{
    /// <summary>
    /// Wraps the MS device of an open raw file. The native device belongs to the file, so this
    /// wrapper only borrows the pointer and never deletes it; it is valid while the file is open.
    /// </summary>
    public class VirtualMS : IDisposable
    {
        private unsafe CVirtualMS* m_pVirtualMS;

        public unsafe static implicit operator CVirtualMS*(VirtualMS virtualMS)
        {
            return virtualMS.m_pVirtualMS;
        }

        internal unsafe VirtualMS(CVirtualMS* source)
        {
            m_pVirtualMS = source;
        }

        /// <summary>
        /// Only clears this wrapper's pointer; the device stays with the file.
        /// </summary>
        public unsafe void Dispose()
        {
            m_pVirtualMS = null;
        }
    }
}
