/*
 * Gathers the quan components of one sequence row into a list built once at construction, either
 * for one integration type or for all types. The caller computes the expected count beforehand,
 * and that count caps how many wrappers are made. The list can then be read, enumerated and have
 * entries replaced, and Clone copies it with each component cloned in turn.
 */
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
        /// Walks the file's components in order and takes those that qualify, at most
        /// nQuanComponents: with nPeakType -1 (selected) every component, otherwise those whose
        /// results in the row have an integration of that type. This agrees with the counts of
        /// XcaliburQuanResult.
        /// </summary>
        private unsafe XcaliburQuanComponentCollection(int nQuanComponents, CQuanFile* pLCQuanFile, int nPeakType, int nSeqRowIndex)
        {
            this.m_QuanComponent = new List<XcaliburQuanComponent>();
            int componentCount = Module1.CQuanFile_GetComponentCount(pLCQuanFile);
            // The loop stops at the end of the file's components or once the cap is reached,
            // whichever comes first, and a cap of zero adds nothing. Example: five components,
            // manual type, only components 1 and 4 manually integrated, cap 2; indexes 1 and 4 are
            // wrapped and the list holds two entries.
            for (int i = 0; (i < componentCount) && (this.m_QuanComponent.Count < nQuanComponents); i++)
            {
                CQuanComponent* pQuanComponent = Module1.CQuanFile_GetComponent(pLCQuanFile, i);
                if ((nPeakType == -1) || (Module1.CQuanComponent_HasIntegrationType(pQuanComponent, nPeakType, nSeqRowIndex) != 0))
                {
                    // The peak type is passed on unchanged, so each wrapper's integration type
                    // follows nPeakType as mapped in XcaliburQuanComponent.
                    this.m_QuanComponent.Add(XcaliburQuanComponent.FromobjectQuanComponent(pQuanComponent, nPeakType, nSeqRowIndex));
                }
            }
        }

        public virtual object Clone()
        {
            XcaliburQuanComponentCollection collection = (XcaliburQuanComponentCollection) base.MemberwiseClone();
            if (this.m_QuanComponent != null)
            {
                // A fresh list keeps the copy's entries apart from the original's.
                collection.m_QuanComponent = new List<XcaliburQuanComponent>();
                foreach (XcaliburQuanComponent component in this.m_QuanComponent)
                {
                    collection.m_QuanComponent.Add((XcaliburQuanComponent) component.Clone());
                }
            }
            return collection;
        }

        public virtual IEnumerator<XcaliburQuanComponent> GetEnumerator()
        {
            return this.m_QuanComponent.GetEnumerator();
        }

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

        [IndexerName("Items")]
        public XcaliburQuanComponent this[int index]
        {
            get
            {
                return this.m_QuanComponent[index];
            }
            set
            {
                // Replacement affects this collection alone; clones made earlier keep their own
                // entries.
                this.m_QuanComponent[index] = value;
            }
        }
    }
}
