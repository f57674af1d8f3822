/*
 * Holds the bracket groups of a quan file in a list filled once from the native file, one wrapper
 * per bracket in native index order. Callers read it through Count, the Items indexer, Item or
 * enumeration, and the indexer setter can replace an entry. Clone builds a new list of cloned
 * groups, so changes to the copy leave the original alone.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class XcaliburBracketGroupCollection : ICloneable, IEnumerable<XcaliburBracketGroup>
    {
        private List<XcaliburBracketGroup> m_BracketGroups;

        private unsafe XcaliburBracketGroupCollection(CXQNFile* pXcaliburQuanFile)
        {
            this.m_BracketGroups = new List<XcaliburBracketGroup>();
            // Brackets are read by index from 0 to this count minus one; a count of zero leaves
            // the list empty.
            int bracketCount = QfbUtilities.CXQNFile_m_vBrackets_m_Length(pXcaliburQuanFile);
            for (int i = 0; i < bracketCount; i++)
            {
                XcaliburBracketGroup item = XcaliburBracketGroup.FromXcaliburBracketGroup(QfbUtilities.CXQNFile_m_vBrackets(pXcaliburQuanFile, i));
                this.m_BracketGroups.Add(item);
            }
        }

        public virtual object Clone()
        {
            XcaliburBracketGroupCollection collection = (XcaliburBracketGroupCollection) base.MemberwiseClone();
            if (this.m_BracketGroups != null)
            {
                // A fresh list is needed because MemberwiseClone left the copy pointing at the
                // original list.
                collection.m_BracketGroups = new List<XcaliburBracketGroup>();
                foreach (XcaliburBracketGroup group in this.m_BracketGroups)
                {
                    collection.m_BracketGroups.Add((XcaliburBracketGroup) group.Clone());
                }
            }
            return collection;
        }

        public virtual IEnumerator<XcaliburBracketGroup> GetEnumerator()
        {
            return this.m_BracketGroups.GetEnumerator();
        }

        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_BracketGroups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        /// <summary>
        /// Same as the indexer's getter; an index outside 0 to Count minus one makes the list throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public XcaliburBracketGroup Item(int index)
        {
            return this.m_BracketGroups[index];
        }

        internal static unsafe XcaliburBracketGroupCollection FromXcaliburBracketGroupCollection(CXQNFile* pXcaliburQuanFile)
        {
            return new XcaliburBracketGroupCollection(pXcaliburQuanFile);
        }

        public int Count
        {
            get
            {
                return this.m_BracketGroups.Count;
            }
        }

        [IndexerName("Items")]
        public XcaliburBracketGroup this[int index]
        {
            get
            {
                return this.m_BracketGroups[index];
            }
            set
            {
                // Replaces the entry in this collection only, and stores the value exactly as
                // given, null included.
                this.m_BracketGroups[index] = value;
            }
        }
    }
}
