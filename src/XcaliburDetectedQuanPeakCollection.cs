/*
 * Builds the list of detected quan peaks of a results file at construction and exposes it as a
 * collection whose entries can be read and replaced. Each peak wrapper is made from both the file
 * pointer and the peak pointer, so it can read file-level data along with its own. Clone copies
 * the list and clones every peak, so the copy and the original share no peak objects.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public partial class XcaliburDetectedQuanPeakCollection : ICloneable, IEnumerable<XcaliburDetectedQuanPeak>
    {
        private List<XcaliburDetectedQuanPeak> m_DetectedQuanPeak;

        /// <summary>
        /// One detected peak per native quan peak of the results file, in native order.
        /// </summary>
        private unsafe XcaliburDetectedQuanPeakCollection(CRsltFile* objectResultFile)
        {
            this.m_DetectedQuanPeak = new List<XcaliburDetectedQuanPeak>();
            // The count is read once before the loop, and peaks are then fetched by index from 0
            // to count minus one.
            int peakCount = Module1.CRsltFile_GetQuanPeakCount(objectResultFile);
            for (int i = 0; i < peakCount; i++)
            {
                XcaliburDetectedQuanPeak item = XcaliburDetectedQuanPeak.FromXcaliburDetectedQuanPeak(objectResultFile, Module1.CRsltFile_GetQuanPeak(objectResultFile, i));
                this.m_DetectedQuanPeak.Add(item);
            }
        }

        public virtual object Clone()
        {
            XcaliburDetectedQuanPeakCollection collection = (XcaliburDetectedQuanPeakCollection) base.MemberwiseClone();
            if (this.m_DetectedQuanPeak != null)
            {
                // A new list replaces the reference that MemberwiseClone copied; without it both
                // collections would share one list.
                collection.m_DetectedQuanPeak = new List<XcaliburDetectedQuanPeak>();
                foreach (XcaliburDetectedQuanPeak peak in this.m_DetectedQuanPeak)
                {
                    collection.m_DetectedQuanPeak.Add((XcaliburDetectedQuanPeak) peak.Clone());
                }
            }
            return collection;
        }

        public virtual IEnumerator<XcaliburDetectedQuanPeak> GetEnumerator()
        {
            // The list's enumerator throws InvalidOperationException if an entry is replaced
            // through the indexer setter while enumeration is in progress.
            return this.m_DetectedQuanPeak.GetEnumerator();
        }

        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_DetectedQuanPeak.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        public XcaliburDetectedQuanPeak Item(int index)
        {
            // Zero-based, like the indexer; an out-of-range index throws from the list.
            return this.m_DetectedQuanPeak[index];
        }

        internal static unsafe XcaliburDetectedQuanPeakCollection FromXcaliburDetectedQuanPeakCollection(CRsltFile* objectResultFile)
        {
            return new XcaliburDetectedQuanPeakCollection(objectResultFile);
        }

        public int Count
        {
            get
            {
                return this.m_DetectedQuanPeak.Count;
            }
        }

        [IndexerName("Items")]
        public XcaliburDetectedQuanPeak this[int index]
        {
            get
            {
                return this.m_DetectedQuanPeak[index];
            }
            set
            {
                this.m_DetectedQuanPeak[index] = value;
            }
        }
    }
}
