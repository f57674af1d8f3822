namespace ThermoFisher.Foundation.IO
{
    using System;

    /// <summary>
    /// A report produced for each sample.
    /// </summary>
    public class XcaliburSampleReport : ICloneable
    {
        internal bool m_Enabled;
        internal string m_TemplateName;

        /// <summary>
        /// Reads report nIndex (0-based) of the processing method.
        /// </summary>
        private unsafe XcaliburSampleReport(CProcMethod* pProcMethod, int nIndex)
        {
            this.m_Enabled = Module1.CProcMethod_GetSampleReportEnabled(pProcMethod, nIndex) != 0;
            this.m_TemplateName = new string(Module1.CProcMethod_GetSampleReportTemplate(pProcMethod, nIndex));
        }

        /// <summary>
        /// Every field is a value type or an immutable string, so a shallow copy is a full copy.
        /// </summary>
        public virtual object Clone()
        {
            return (XcaliburSampleReport) base.MemberwiseClone();
        }

        internal static unsafe XcaliburSampleReport FromXcaliburSampleReport(CProcMethod* pProcMethod, int nIndex)
        {
            return new XcaliburSampleReport(pProcMethod, nIndex);
        }

        public bool Enabled
        {
            get
            {
                return this.m_Enabled;
            }
        }

        /// <summary>
        /// File name of the report template.
        /// </summary>
        public string TemplateName
        {
            get
            {
                return this.m_TemplateName;
            }
        }
    }
}
