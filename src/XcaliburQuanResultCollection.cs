/*
 * Holds one quan result per sequence row of a quan file, built in row order when the collection is
 * created. The caller supplies the row count. Each entry's index equals the row index it was read
 * for until the entry is replaced through the indexer. Clone builds a new list of cloned results.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class XcaliburQuanResultCollection : ICloneable, IEnumerable<XcaliburQuanResult>
    {
        private List<XcaliburQuanResult> m_QuanResult;

        private unsafe XcaliburQuanResultCollection(int rows, CQuanFile* objectQuanFile)
        {
            this.m_QuanResult = new List<XcaliburQuanResult>();
            // Rows 0 to rows minus one are read; a count of zero or less leaves the collection
            // empty.
            for (int i = 0; i < rows; i++)
            {
                // Each result reads its own row's sample and components from the shared quan file
                // pointer.
                XcaliburQuanResult item = XcaliburQuanResult.FromXcaliburQuanResult(objectQuanFile, i);
                this.m_QuanResult.Add(item);
            }
        }

        public virtual object Clone()
        {
            XcaliburQuanResultCollection collection = (XcaliburQuanResultCollection) base.MemberwiseClone();
            if (this.m_QuanResult != null)
            {
                // The copy gets its own list, so replacing an entry in one collection does not
                // show in the other.
                collection.m_QuanResult = new List<XcaliburQuanResult>();
                foreach (XcaliburQuanResult result in this.m_QuanResult)
                {
                    collection.m_QuanResult.Add((XcaliburQuanResult) result.Clone());
                }
            }
            return collection;
        }

        public virtual IEnumerator<XcaliburQuanResult> GetEnumerator()
        {
            return this.m_QuanResult.GetEnumerator();
        }

        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_QuanResult.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        public XcaliburQuanResult Item(int index)
        {
            return this.m_QuanResult[index];
        }

        internal static unsafe XcaliburQuanResultCollection FromXcaliburQuanResultCollection(int numberOfRows, CQuanFile* objectQuanFile)
        {
            return new XcaliburQuanResultCollection(numberOfRows, objectQuanFile);
        }

        public int Count
        {
            get
            {
                return this.m_QuanResult.Count;
            }
        }

        [IndexerName("Items")]
        public XcaliburQuanResult this[int index]
        {
            get
            {
                return this.m_QuanResult[index];
            }
            set
            {
                this.m_QuanResult[index] = value;
            }
        }
    }
}
