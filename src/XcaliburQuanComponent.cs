/*
 * Presents one quan component as seen in one sequence row under one integration type: its
 * calibration curve data and component settings and, when the row holds a peak of that type, the
 * detected peak. The native component IO and results row are looked up from the component pointer,
 * the type and the row index, and everything is read at construction. Clone deep-copies the three
 * child objects.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;

    public class XcaliburQuanComponent : ICloneable
    {
        private XcaliburCalibrationCurveData m_CalibrationCurveData;
        private XcaliburComponent m_Component;
        private XcaliburDetectedQuanPeak m_DetectedQuanPeak;
        private bool m_DoesDetectedQuanPeakExist;
        private XcaliburIntegrationType m_IntegrationType;
        private int m_nPeakType;

        private unsafe XcaliburQuanComponent(CQuanComponent* pQuanComponent, int nPeakType, int nSeqRowIndex)
        {
            // Calibration data and component settings both come from this one component IO, chosen
            // by peak type and row.
            CComponentIO* pComponent = QfbUtilities.CQuanComponent_GetComponentIO(pQuanComponent, nPeakType, nSeqRowIndex);
            this.m_CalibrationCurveData = XcaliburCalibrationCurveData.FromXcaliburCalibrationCurveData(pComponent);
            this.m_Component = XcaliburComponent.FromXcaliburComponent(pComponent);
            // Starts null, so a missing results row and a missing peak both leave no detected
            // peak.
            CPeak* pPeak = null;
            CQuanResultsRow* pResultsRow = QfbUtilities.CQuanComponent_GetQuanResultsRow(pQuanComponent, nSeqRowIndex);
            if (pResultsRow != null)
            {
                // The peak is picked from the row's per-type peak areas by nPeakType.
                pPeak = QfbUtilities.CQuanResultsRow_m_qCompPeakAreas(pResultsRow, nPeakType);
                if (pPeak != null)
                {
                    this.m_DetectedQuanPeak = XcaliburDetectedQuanPeak.FromXcaliburDetectedQuanPeak1(pResultsRow, pPeak, nPeakType);
                }
            }
            this.m_nPeakType = nPeakType;
            // Codes 0, 1 and 2 map to method, user and manual integration. Any other value, such
            // as the -1 the selected collection passes, matches no case and leaves the field at
            // its default.
            switch (nPeakType)
            {
                case 0:
                    this.m_IntegrationType = XcaliburIntegrationType.XAutomaticMethodSettings;
                    break;

                case 1:
                    this.m_IntegrationType = XcaliburIntegrationType.XUserIntegration;
                    break;

                case 2:
                    this.m_IntegrationType = XcaliburIntegrationType.XManualIntegration;
                    break;
            }
            // Set from the same pointer test that guards the peak's creation, so the flag is true
            // exactly when DetectedQuanPeak is non-null.
            this.m_DoesDetectedQuanPeakExist = pPeak != null;
        }

        public virtual object Clone()
        {
            // The value fields (peak type, flag and integration type) are copied by
            // MemberwiseClone; only the reference fields below need cloning.
            XcaliburQuanComponent component = (XcaliburQuanComponent) base.MemberwiseClone();
            if (this.m_CalibrationCurveData != null)
            {
                component.m_CalibrationCurveData = (XcaliburCalibrationCurveData) this.m_CalibrationCurveData.Clone();
            }
            if (this.m_Component != null)
            {
                component.m_Component = (XcaliburComponent) this.m_Component.Clone();
            }
            if (this.m_DetectedQuanPeak != null)
            {
                component.m_DetectedQuanPeak = (XcaliburDetectedQuanPeak) this.m_DetectedQuanPeak.Clone();
            }
            return component;
        }

        internal static unsafe XcaliburQuanComponent FromobjectQuanComponent(CQuanComponent* pQuanComponent, int nPeakType, int nSeqRowIndex)
        {
            return new XcaliburQuanComponent(pQuanComponent, nPeakType, nSeqRowIndex);
        }

        public XcaliburCalibrationCurveData CalibrationCurveData
        {
            get
            {
                return this.m_CalibrationCurveData;
            }
        }

        public XcaliburComponent Component
        {
            get
            {
                return this.m_Component;
            }
        }

        public XcaliburDetectedQuanPeak DetectedQuanPeak
        {
            get
            {
                return this.m_DetectedQuanPeak;
            }
        }

        public bool DoesDetectedQuanPeakExist
        {
            get
            {
                return this.m_DoesDetectedQuanPeakExist;
            }
        }

        public XcaliburIntegrationType IntegrationType
        {
            get
            {
                return this.m_IntegrationType;
            }
        }
    }
}
