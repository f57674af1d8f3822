/*
 * Reads the sample reports of a native processing method into a managed list when the object is
 * built, through the private constructor and its static factory. After that, Count, Item, the
 * indexer and the enumerators all work on that list alone and never touch the native method again.
 * Clone rebuilds the list from clones of each report, so changes to one copy do not reach the
 * other.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Sample reports of a processing method, in native order.
    /// </summary>
    public class XcaliburSampleReportCollection : ICloneable, IEnumerable<XcaliburSampleReport>
    {
        private List<XcaliburSampleReport> m_SampleReport;

        /// <summary>
        /// Items are read in native order 0 to count-1. With a count of zero the collection is
        /// empty but never null.
        /// </summary>
        private unsafe XcaliburSampleReportCollection(CProcMethod* pProcMethod)
        {
            this.m_SampleReport = new List<XcaliburSampleReport>();
            // A count of 2 reads reports 0 and 1, each through the report's own factory with the
            // same pointer.
            int reportCount = Module1.CProcMethod_GetSampleReportCount(pProcMethod);
            for (int i = 0; i < reportCount; i++)
            {
                XcaliburSampleReport item = XcaliburSampleReport.FromXcaliburSampleReport(pProcMethod, i);
                this.m_SampleReport.Add(item);
            }
        }

        /// <summary>
        /// Each item is cloned into a new list, so no item is shared with the copy.
        /// </summary>
        public virtual object Clone()
        {
            // The clone starts out sharing this object's list, which the following lines replace.
            XcaliburSampleReportCollection collection = (XcaliburSampleReportCollection) base.MemberwiseClone();
            if (this.m_SampleReport != null)
            {
                collection.m_SampleReport = new List<XcaliburSampleReport>();
                foreach (XcaliburSampleReport item in this.m_SampleReport)
                {
                    collection.m_SampleReport.Add((XcaliburSampleReport) item.Clone());
                }
            }
            return collection;
        }

        public virtual IEnumerator<XcaliburSampleReport> GetEnumerator()
        {
            return this.m_SampleReport.GetEnumerator();
        }

        /// <summary>
        /// The explicit IEnumerable.GetEnumerator forwards here, so a subclass can override
        /// non-generic enumeration through this public virtual method.
        /// </summary>
        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_SampleReport.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        /// <summary>
        /// Same result as the indexer getter. An index of Count or more, or below zero, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public XcaliburSampleReport Item(int index)
        {
            return this.m_SampleReport[index];
        }

        internal static unsafe XcaliburSampleReportCollection FromXcaliburSampleReportCollection(CProcMethod* pProcMethod)
        {
            return new XcaliburSampleReportCollection(pProcMethod);
        }

        public int Count
        {
            get
            {
                return this.m_SampleReport.Count;
            }
        }

        [IndexerName("Items")]
        public XcaliburSampleReport this[int index]
        {
            get
            {
                return this.m_SampleReport[index];
            }
            set
            {
                // This replaces the stored reference in place, so the caller's object becomes the
                // item, and Count does not change.
                this.m_SampleReport[index] = value;
            }
        }
    }
}
