namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Quan part of a processing method: calibration and chromatography settings and the
    /// components.
    /// </summary>
    public class XcaliburQuan : ICloneable
    {
        internal XcaliburCalibrationBy m_CalibrationBy;
        internal XcaliburChromatographyBy m_ChromatographyBy;
        internal List<XcaliburComponent> m_Components;

        /// <summary>
        /// Components are read in native order 0 to count-1.
        /// </summary>
        private unsafe XcaliburQuan(CProcMethod* pProcMethod)
        {
            this.m_CalibrationBy = (XcaliburCalibrationBy) Module1.CProcMethod_GetCalibrationBy(pProcMethod);
            this.m_ChromatographyBy = (XcaliburChromatographyBy) Module1.CProcMethod_GetChromatographyBy(pProcMethod);
            this.m_Components = new List<XcaliburComponent>();
            int componentCount = Module1.CProcMethod_GetComponentCount(pProcMethod);
            for (int i = 0; i < componentCount; i++)
            {
                this.m_Components.Add(XcaliburComponent.FromXcaliburComponent(Module1.CProcMethod_GetComponent(pProcMethod, i)));
            }
        }

        /// <summary>
        /// Deep copy: every component is cloned into a new list.
        /// </summary>
        public virtual object Clone()
        {
            XcaliburQuan quan = (XcaliburQuan) base.MemberwiseClone();
            if (this.m_Components != null)
            {
                quan.m_Components = new List<XcaliburComponent>();
                foreach (XcaliburComponent component in this.m_Components)
                {
                    quan.m_Components.Add((XcaliburComponent) component.Clone());
                }
            }
            return quan;
        }

        internal static unsafe XcaliburQuan FromXcaliburQuan(CProcMethod* pProcMethod)
        {
            return new XcaliburQuan(pProcMethod);
        }

        /// <summary>
        /// Gets whether the calibration uses external or internal standards.
        /// </summary>
        public XcaliburCalibrationBy CalibrationBy
        {
            get
            {
                return this.m_CalibrationBy;
            }
        }

        /// <summary>
        /// Gets whether the chromatography is gas or liquid chromatography.
        /// </summary>
        public XcaliburChromatographyBy ChromatographyBy
        {
            get
            {
                return this.m_ChromatographyBy;
            }
        }

        /// <summary>
        /// Gets the components of the processing method, in native order.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<XcaliburComponent> Components
        {
            get
            {
                return this.m_Components;
            }
        }
    }
}
