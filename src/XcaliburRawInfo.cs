namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    public partial class XcaliburRawInfo : ICloneable
    {
        internal int m_DetectorCount;
        internal int m_DetectorsOfTypeCount;
        internal int[] m_DetectorTypes;
        internal Hashtable m_DetectorTypesCount;
        internal string[] m_UserLabels;

        private unsafe XcaliburRawInfo(CRawfileInfo* rawFileInfo)
        {
            int detectorCount = QfbUtilities.CRawfileInfo_DetectorCount(rawFileInfo);
            this.m_DetectorCount = detectorCount;
            // Sized from the native detector count. InitializeRawInfo fills this array, the labels
            // and the per-type table.
            this.m_DetectorTypes = new int[detectorCount];
            this.m_UserLabels = new string[5];
            this.m_DetectorTypesCount = new Hashtable(6);
            this.InitializeRawInfo(rawFileInfo);
        }

        private XcaliburRawInfo()
        {
        }

        /// <summary>
        /// Fills the detector types (in native controller order; the first int of each controller
        /// record is its device type), the count per detector type and the five user labels
        /// (native index 0..4). The count table is keyed by the boxed XcaliburDetectorType, as the
        /// DetectorsOfTypeCount indexer reads it, and every type starts at 0.
        /// </summary>
        private unsafe void InitializeRawInfo(CRawfileInfo* rawFileInfo)
        {
            foreach (XcaliburDetectorType type in Enum.GetValues(typeof(XcaliburDetectorType)))
            {
                this.m_DetectorTypesCount[type] = 0;
            }
            for (int i = 0; i < this.m_DetectorCount; i++)
            {
                XcaliburDetectorType type = this.getDetectorType((VirtualDeviceType) (*(int*) Module1.GetInstRecordAt(rawFileInfo, i)));
                this.m_DetectorTypes[i] = (int) type;
                this.m_DetectorTypesCount[type] = (int) this.m_DetectorTypesCount[type] + 1;
            }
            for (int i = 0; i < 5; i++)
            {
                this.m_UserLabels[i] = new string(Module1.CRawfileInfo_GetUserLabel(rawFileInfo, i));
            }
        }

        /// <summary>
        /// Shallow copy: the detector arrays and the hashtable stay shared with the original.
        /// </summary>
        public virtual object Clone()
        {
            return (XcaliburRawInfo) base.MemberwiseClone();
        }

        /// <summary>
        /// Device types with no mapping here come back as XNoDevice.
        /// </summary>
        private XcaliburDetectorType getDetectorType(VirtualDeviceType device)
        {
            switch (device)
            {
                case VirtualDeviceType.VdPda:
                    return XcaliburDetectorType.XpdaDevice;

                case VirtualDeviceType.VdMsAnalog:
                    return XcaliburDetectorType.XmsAnalogDevice;

                case VirtualDeviceType.VdMs:
                    return XcaliburDetectorType.XmsDevice;

                case VirtualDeviceType.VdUv:
                    return XcaliburDetectorType.XuvDevice;

                case VirtualDeviceType.VdAnalog:
                    return XcaliburDetectorType.XAnalogDevice;
            }
            return XcaliburDetectorType.XNoDevice;
        }

        internal static unsafe XcaliburRawInfo FromXcaliburRawInfo(CRawfileInfo* rawFileInfo)
        {
            return new XcaliburRawInfo(rawFileInfo);
        }

        /// <summary>
        /// Every type is in the table (InitializeRawInfo starts each at 0), so a type with no
        /// detector gives 0.
        /// </summary>
        [IndexerName("DetectorsOfTypeCount")]
        public int this[XcaliburDetectorType deviceType]
        {
            get
            {
                return (int) this.m_DetectorTypesCount[deviceType];
            }
        }

        public int DetectorCount
        {
            get
            {
                return this.m_DetectorCount;
            }
        }

        /// <summary>
        /// Index is one-based, 1 to DetectorCount; any other index returns XNoDevice.
        /// </summary>
        public XcaliburDetectorType get_DetectorType(int index)
        {
            if ((index >= 1) && (index <= this.m_DetectorCount))
            {
                return (XcaliburDetectorType) this.m_DetectorTypes[index - 1];
            }
            return XcaliburDetectorType.XNoDevice;
        }

        /// <summary>
        /// Labels are numbered 1 to 5; any other index returns an empty string and never throws.
        /// </summary>
        public string get_UserLabel(int index)
        {
            switch (index)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    return this.m_UserLabels[index - 1];
            }
            return string.Empty;
        }
    }
}
