/*
 * Wraps one native bracket as three managed collections built at construction: the quan results
 * for its sequence rows, and the sample and summary reports of its processing method. All three
 * are filled when the object is created, so the properties only return fields. Clone gives a copy
 * whose three collections are cloned rather than shared with the original.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;

    public partial class XcaliburBracketGroup : ICloneable
    {
        private XcaliburQuanResultCollection m_QuanResults;
        private XcaliburSampleReportCollection m_SampleReports;
        private XcaliburSummaryReportCollection m_SummaryReports;

        /// <summary>
        /// One quan result per sequence row of the bracket's quan file. The reports are those of
        /// the bracket's processing method.
        /// </summary>
        private unsafe XcaliburBracketGroup(CBracket* pBracket)
        {
            // The row count sets how many quan results are built: the quan result collection
            // creates one result per row index, from 0 to count minus one, each read from the
            // bracket's quan file.
            this.m_QuanResults = XcaliburQuanResultCollection.FromXcaliburQuanResultCollection(Module1.CBracket_GetRowCount(pBracket), Module1.CBracket_GetQuanFile(pBracket));
            // The processing method is fetched once, and the same pointer feeds both report
            // collections.
            CProcMethod* pProcMethod = Module1.CBracket_GetProcMethod(pBracket);
            this.m_SampleReports = XcaliburSampleReportCollection.FromXcaliburSampleReportCollection(pProcMethod);
            this.m_SummaryReports = XcaliburSummaryReportCollection.FromXcaliburSummaryReportCollection(pProcMethod);
        }

        public virtual object Clone()
        {
            // MemberwiseClone copies the references; the checks below then replace each non-null
            // collection with its own clone, and a null one stays null in the copy.
            XcaliburBracketGroup group = (XcaliburBracketGroup) base.MemberwiseClone();
            if (this.m_SampleReports != null)
            {
                group.m_SampleReports = (XcaliburSampleReportCollection) this.m_SampleReports.Clone();
            }
            if (this.m_SummaryReports != null)
            {
                group.m_SummaryReports = (XcaliburSummaryReportCollection) this.m_SummaryReports.Clone();
            }
            if (this.m_QuanResults != null)
            {
                group.m_QuanResults = (XcaliburQuanResultCollection) this.m_QuanResults.Clone();
            }
            return group;
        }

        internal static unsafe XcaliburBracketGroup FromXcaliburBracketGroup(CBracket* pBracket)
        {
            return new XcaliburBracketGroup(pBracket);
        }

        public XcaliburQuanResultCollection QuanResults
        {
            get
            {
                return this.m_QuanResults;
            }
        }

        public XcaliburSampleReportCollection SampleReports
        {
            get
            {
                return this.m_SampleReports;
            }
        }

        public XcaliburSummaryReportCollection SummaryReports
        {
            get
            {
                return this.m_SummaryReports;
            }
        }
    }
}
