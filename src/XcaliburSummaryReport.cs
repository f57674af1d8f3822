namespace ThermoFisher.Foundation.IO
{
    using System;

    /// <summary>
    /// A report produced for a whole sequence.
    /// </summary>
    public class XcaliburSummaryReport : ICloneable
    {
        internal bool m_Enabled;
        internal string m_TemplateName;

        /// <summary>
        /// Reads report nIndex (0-based) of the processing method.
        /// </summary>
        private unsafe XcaliburSummaryReport(CProcMethod* pProcMethod, int nIndex)
        {
            this.m_Enabled = Module1.CProcMethod_GetSummaryReportEnabled(pProcMethod, nIndex) != 0;
            this.m_TemplateName = new string(Module1.CProcMethod_GetSummaryReportTemplate(pProcMethod, nIndex));
        }

        /// <summary>
        /// Every field is a value type or an immutable string, so a shallow copy is a full copy.
        /// </summary>
        public virtual object Clone()
        {
            return (XcaliburSummaryReport) base.MemberwiseClone();
        }

        internal static unsafe XcaliburSummaryReport FromXcaliburSummaryReport(CProcMethod* pProcMethod, int nIndex)
        {
            return new XcaliburSummaryReport(pProcMethod, nIndex);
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
