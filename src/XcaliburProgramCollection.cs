/*
 * Copies the programs of a native processing method into a managed list once, when the object is
 * built, and then serves them by index, by enumeration and through Count without going back to the
 * native side. The constructor is private, so the static factory is the only way to build one.
 * Clone gives an independent list of cloned programs. The indexer can replace items but cannot add
 * or remove them.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Programs of a processing method, in native order.
    /// </summary>
    public class XcaliburProgramCollection : ICloneable, IEnumerable<XcaliburProgram>
    {
        private List<XcaliburProgram> m_Program;

        /// <summary>
        /// Items are read in native order 0 to count-1. With a count of zero the collection is
        /// empty but never null.
        /// </summary>
        private unsafe XcaliburProgramCollection(CProcMethod* pProcMethod)
        {
            this.m_Program = new List<XcaliburProgram>();
            // The count is read once before the loop. A count of 3 reads items 0, 1 and 2, and a
            // count of zero or less skips the loop.
            int programCount = Module1.CProcMethod_GetProgramCount(pProcMethod);
            for (int i = 0; i < programCount; i++)
            {
                XcaliburProgram item = XcaliburProgram.FromXcaliburProgram(pProcMethod, i);
                this.m_Program.Add(item);
            }
        }

        /// <summary>
        /// Each item is cloned into a new list, so no item is shared with the copy.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies only the list reference, so without the new list below both
            // objects would share one list.
            XcaliburProgramCollection collection = (XcaliburProgramCollection) base.MemberwiseClone();
            if (this.m_Program != null)
            {
                collection.m_Program = new List<XcaliburProgram>();
                foreach (XcaliburProgram item in this.m_Program)
                {
                    collection.m_Program.Add((XcaliburProgram) item.Clone());
                }
            }
            return collection;
        }

        /// <summary>
        /// Replacing an item through the indexer while this enumerator is in use makes the next
        /// MoveNext throw InvalidOperationException.
        /// </summary>
        public virtual IEnumerator<XcaliburProgram> GetEnumerator()
        {
            return this.m_Program.GetEnumerator();
        }

        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_Program.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        public XcaliburProgram Item(int index)
        {
            return this.m_Program[index];
        }

        internal static unsafe XcaliburProgramCollection FromXcaliburProgramCollection(CProcMethod* pProcMethod)
        {
            return new XcaliburProgramCollection(pProcMethod);
        }

        public int Count
        {
            get
            {
                return this.m_Program.Count;
            }
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException, for both get and set.
        /// </summary>
        [IndexerName("Items")]
        public XcaliburProgram this[int index]
        {
            get
            {
                return this.m_Program[index];
            }
            set
            {
                this.m_Program[index] = value;
            }
        }
    }
}
