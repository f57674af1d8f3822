namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public partial class XcaliburQuanComponentCollection : ICloneable, IEnumerable<XcaliburQuanComponent>
    {
        private List<XcaliburQuanComponent> m_QuanComponent;

        /// <summary>
        /// Builds a new list with a clone of each component, so changes to the copy leave this
        /// collection untouched.
        /// </summary>
        public virtual object Clone()
        {
            XcaliburQuanComponentCollection collection = (XcaliburQuanComponentCollection) base.MemberwiseClone();
            if (this.m_QuanComponent != null)
            {
                collection.m_QuanComponent = new List<XcaliburQuanComponent>();
                foreach (XcaliburQuanComponent component in this.m_QuanComponent)
                {
                    collection.m_QuanComponent.Add((XcaliburQuanComponent) component.Clone());
                }
            }
            return collection;
        }

        /// <summary>
        /// Throws NullReferenceException if the backing list was never built.
        /// </summary>
        public virtual IEnumerator<XcaliburQuanComponent> GetEnumerator()
        {
            return this.m_QuanComponent.GetEnumerator();
        }

        /// <summary>
        /// Both enumerators walk the same list; the non-generic one feeds the explicit IEnumerable
        /// implementation below.
        /// </summary>
        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_QuanComponent.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        public XcaliburQuanComponent Item(int index)
        {
            return this.m_QuanComponent[index];
        }

        internal static unsafe XcaliburQuanComponentCollection FromXcaliburQuanComponentCollection(int nQuanComponents, CQuanFile* pLCQuanFile, int nPeakType, int nSeqRowIndex)
        {
            return new XcaliburQuanComponentCollection(nQuanComponents, pLCQuanFile, nPeakType, nSeqRowIndex);
        }

        public int Count
        {
            get
            {
                return this.m_QuanComponent.Count;
            }
        }

        /// <summary>
        /// Index is zero-based and out-of-range values throw ArgumentOutOfRangeException. The
        /// setter replaces an entry in place without cloning it.
        /// </summary>
        [IndexerName("Items")]
        public XcaliburQuanComponent this[int index]
        {
            get
            {
                return this.m_QuanComponent[index];
            }
            set
            {
                this.m_QuanComponent[index] = value;
            }
        }
    }
}
