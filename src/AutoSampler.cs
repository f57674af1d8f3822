using System;
using System.Runtime.InteropServices;

namespace ThermoFisher.Foundation.IO
{
    /// <summary>
    /// Autosampler information of a raw file (tray and vial position, tray layout and name): a
    /// managed copy of the native record. Read it with RawFile.AutoSamplerInfo; changes reach the
    /// file only through RawFile.UpdateAutoSamplerInfo.
    /// </summary>
    public class AutoSampler
    {
        private int m_TrayIndex;
        private int m_VialIndex;
        private int m_VialsPerTray;
        private int m_VialsPerTrayX;
        private int m_VialsPerTrayY;
        private int m_TrayShape;
        private string m_TrayName;

        /// <summary>
        /// Every number 0 and an empty tray name.
        /// </summary>
        public AutoSampler()
        {
            m_TrayName = string.Empty;
        }

        /// <summary>
        /// Copies the native record. RawFile.AutoSamplerInfo calls this even when the native
        /// pointer is null; this object is then left unchanged.
        /// </summary>
        internal unsafe void FromCASInfo(CASInfo* asInfo)
        {
            if (asInfo == null)
            {
                return;
            }
            int trayIndex;
            int vialIndex;
            int vialsPerTray;
            int vialsPerTrayX;
            int vialsPerTrayY;
            int trayShape;
            Module1.CASInfo_GetNumbers(asInfo, &trayIndex, &vialIndex, &vialsPerTray, &vialsPerTrayX, &vialsPerTrayY, &trayShape);
            m_TrayIndex = trayIndex;
            m_VialIndex = vialIndex;
            m_VialsPerTray = vialsPerTray;
            m_VialsPerTrayX = vialsPerTrayX;
            m_VialsPerTrayY = vialsPerTrayY;
            m_TrayShape = trayShape;
            m_TrayName = new string(Module1.CASInfo_GetTrayName(asInfo));
        }

        /// <summary>
        /// Writes every field into the native record in place. A null record is skipped.
        /// </summary>
        internal unsafe void ToCASInfo(CASInfo* asInfo)
        {
            if (asInfo == null)
            {
                return;
            }
            Module1.CASInfo_SetNumbers(asInfo, m_TrayIndex, m_VialIndex, m_VialsPerTray, m_VialsPerTrayX, m_VialsPerTrayY, m_TrayShape);
            // The name is passed as UTF-16 text and freed right after the call, so the native side
            // must copy it.
            IntPtr trayName = Marshal.StringToHGlobalUni(m_TrayName);
            Module1.CASInfo_SetTrayName(asInfo, (char*)trayName.ToPointer());
            Marshal.FreeHGlobal(trayName);
        }

        public int TrayIndex
        {
            get { return m_TrayIndex; }
            set { m_TrayIndex = value; }
        }

        public int VialIndex
        {
            get { return m_VialIndex; }
            set { m_VialIndex = value; }
        }

        public int VialsPerTray
        {
            get { return m_VialsPerTray; }
            set { m_VialsPerTray = value; }
        }

        public int VialsPerTrayX
        {
            get { return m_VialsPerTrayX; }
            set { m_VialsPerTrayX = value; }
        }

        public int VialsPerTrayY
        {
            get { return m_VialsPerTrayY; }
            set { m_VialsPerTrayY = value; }
        }

        /// <summary>
        /// Tray shape code as stored in the file.
        /// </summary>
        public int TrayShape
        {
            get { return m_TrayShape; }
            set { m_TrayShape = value; }
        }

        public string TrayName
        {
            get { return m_TrayName; }
            set { m_TrayName = value; }
        }
    }
}
