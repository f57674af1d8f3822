/*
 * Reads the summary reports of a native processing method into a managed list during construction.
 * Access by index, by enumeration and through Count works only on that copy. The static factory is
 * the only entry point, because the constructor is private. Clone produces a separate list of
 * cloned reports, and the indexer setter swaps single entries without changing the count.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Summary reports of a processing method, in native order.
    /// </summary>
    public class XcaliburSummaryReportCollection : ICloneable, IEnumerable<XcaliburSummaryReport>
    {
        private List<XcaliburSummaryReport> m_SummaryReport;

        /// <summary>
        /// Items are read in native order 0 to count-1. With a count of zero the collection is
        /// empty but never null.
        /// </summary>
        private unsafe XcaliburSummaryReportCollection(CProcMethod* pProcMethod)
        {
            this.m_SummaryReport = new List<XcaliburSummaryReport>();
            // The count is taken from the native method once. A count of 4 reads reports 0 to 3 in
            // that order, so list position i matches native index i.
            int reportCount = Module1.CProcMethod_GetSummaryReportCount(pProcMethod);
            for (int i = 0; i < reportCount; i++)
            {
                XcaliburSummaryReport item = XcaliburSummaryReport.FromXcaliburSummaryReport(pProcMethod, i);
                this.m_SummaryReport.Add(item);
            }
        }

        /// <summary>
        /// Each item is cloned into a new list, so no item is shared with the copy.
        /// </summary>
        public virtual object Clone()
        {
            // The shallow copy still points at this object's list until the following lines assign
            // a new one.
            XcaliburSummaryReportCollection collection = (XcaliburSummaryReportCollection) base.MemberwiseClone();
            if (this.m_SummaryReport != null)
            {
                collection.m_SummaryReport = new List<XcaliburSummaryReport>();
                foreach (XcaliburSummaryReport item in this.m_SummaryReport)
                {
                    collection.m_SummaryReport.Add((XcaliburSummaryReport) item.Clone());
                }
            }
            return collection;
        }

        public virtual IEnumerator<XcaliburSummaryReport> GetEnumerator()
        {
            // The generic enumerator walks the list in native order. It fails with
            // InvalidOperationException if the indexer setter replaces an item during the walk.
            return this.m_SummaryReport.GetEnumerator();
        }

        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_SummaryReport.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        public XcaliburSummaryReport Item(int index)
        {
            return this.m_SummaryReport[index];
        }

        internal static unsafe XcaliburSummaryReportCollection FromXcaliburSummaryReportCollection(CProcMethod* pProcMethod)
        {
            return new XcaliburSummaryReportCollection(pProcMethod);
        }

        public int Count
        {
            get
            {
                return this.m_SummaryReport.Count;
            }
        }

        /// <summary>
        /// IndexerName makes the indexer appear as Items to languages that use named indexed
        /// properties.
        /// </summary>
        [IndexerName("Items")]
        public XcaliburSummaryReport this[int index]
        {
            get
            {
                return this.m_SummaryReport[index];
            }
            set
            {
                this.m_SummaryReport[index] = value;
            }
        }
    }
}
