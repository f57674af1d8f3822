namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Settings of one quan component: name, type, calibration curve, detection method,
    /// identification and calibration levels.
    /// </summary>
    public class XcaliburComponent : ICloneable
    {
        internal string m_Name;
        internal XcaliburComponentType m_ComponentType;
        internal XcaliburCurveType m_CurveType;
        internal XcaliburDetectionMethod m_DetectionMethod;
        internal XcaliburQuanIdentification m_Identification;
        internal List<XcaliburCalibrationLevel> m_CalibrationLevels;

        /// <summary>
        /// Everything is copied from the native component when the object is built, levels in
        /// native order.
        /// </summary>
        private unsafe XcaliburComponent(CComponentIO* pComponent)
        {
            this.m_Name = new string(Module1.CComponentIO_GetName(pComponent));
            this.m_ComponentType = (XcaliburComponentType) Module1.CComponentIO_GetComponentType(pComponent);
            this.m_CurveType = (XcaliburCurveType) Module1.CComponentIO_GetCurveType(pComponent);
            this.m_DetectionMethod = (XcaliburDetectionMethod) Module1.CComponentIO_GetDetectionMethod(pComponent);
            this.m_Identification = XcaliburQuanIdentification.FromXcaliburQuanIdentification(pComponent);
            this.m_CalibrationLevels = new List<XcaliburCalibrationLevel>();
            int levelCount = Module1.CComponentIO_GetLevelCount(pComponent);
            for (int i = 0; i < levelCount; i++)
            {
                this.m_CalibrationLevels.Add(XcaliburCalibrationLevel.FromXcaliburCalibrationLevel(Module1.CComponentIO_GetLevel(pComponent, i)));
            }
        }

        /// <summary>
        /// Deep copy: the identification and every calibration level are cloned.
        /// </summary>
        public virtual object Clone()
        {
            XcaliburComponent component = (XcaliburComponent) base.MemberwiseClone();
            if (this.m_Identification != null)
            {
                component.m_Identification = (XcaliburQuanIdentification) this.m_Identification.Clone();
            }
            if (this.m_CalibrationLevels != null)
            {
                component.m_CalibrationLevels = new List<XcaliburCalibrationLevel>();
                foreach (XcaliburCalibrationLevel level in this.m_CalibrationLevels)
                {
                    component.m_CalibrationLevels.Add((XcaliburCalibrationLevel) level.Clone());
                }
            }
            return component;
        }

        internal static unsafe XcaliburComponent FromXcaliburComponent(CComponentIO* pComponent)
        {
            return new XcaliburComponent(pComponent);
        }

        /// <summary>
        /// Gets the calibration levels of the component, in native order.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<XcaliburCalibrationLevel> CalibrationLevels
        {
            get
            {
                return this.m_CalibrationLevels;
            }
        }

        /// <summary>
        /// Gets whether the component is a target compound or an internal standard.
        /// </summary>
        public XcaliburComponentType ComponentType
        {
            get
            {
                return this.m_ComponentType;
            }
        }

        /// <summary>
        /// Gets the type of the calibration curve.
        /// </summary>
        public XcaliburCurveType CurveType
        {
            get
            {
                return this.m_CurveType;
            }
        }

        /// <summary>
        /// Gets how the peak of the component is identified.
        /// </summary>
        public XcaliburDetectionMethod DetectionMethod
        {
            get
            {
                return this.m_DetectionMethod;
            }
        }

        public XcaliburQuanIdentification Identification
        {
            get
            {
                return this.m_Identification;
            }
        }

        /// <summary>
        /// Gets the component name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.m_Name;
            }
        }
    }
}
