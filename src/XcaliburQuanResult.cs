/*
 * Builds, for one sequence row of a quan file, the row's sample and four component views: all
 * components (selected) and those with method, user or manual integration in that row. For each
 * typed view it first counts the qualifying components, then passes that count as the cap for the
 * collection, which walks the components again with the same test. Everything is read during
 * construction, and Clone deep-copies the sample and all four collections.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;

    public partial class XcaliburQuanResult : ICloneable
    {
        internal XcaliburQuanComponentCollection m_Manual;
        internal XcaliburQuanComponentCollection m_Method;
        internal XcaliburSample m_Sample;
        internal XcaliburQuanComponentCollection m_Selected;
        internal XcaliburQuanComponentCollection m_User;

        private unsafe XcaliburQuanResult(CQuanFile* pLCQuanFile, int nSeqRowIndex)
        {
            // The -1 below makes the collection skip the integration test, so this total is both
            // the cap and the size of the result.
            int numberQuanComponents = this.GetNumberQuanComponents(pLCQuanFile, nSeqRowIndex);
            this.m_Selected = XcaliburQuanComponentCollection.FromXcaliburQuanComponentCollection(numberQuanComponents, pLCQuanFile, -1, nSeqRowIndex);
            int manualCount = this.GetNumberQuanComponentsForPeakType(pLCQuanFile, 2, nSeqRowIndex);
            this.m_Manual = XcaliburQuanComponentCollection.FromXcaliburQuanComponentCollection(manualCount, pLCQuanFile, 2, nSeqRowIndex);
            int methodCount = this.GetNumberQuanComponentsForPeakType(pLCQuanFile, 0, nSeqRowIndex);
            this.m_Method = XcaliburQuanComponentCollection.FromXcaliburQuanComponentCollection(methodCount, pLCQuanFile, 0, nSeqRowIndex);
            // The sample comes from the quan file's sequence row at the same index the components
            // are read for.
            this.m_Sample = XcaliburSample.FromXcaliburSample(QfbUtilities.CQuanFile_seqRowPtr(pLCQuanFile, nSeqRowIndex));
            int userCount = this.GetNumberQuanComponentsForPeakType(pLCQuanFile, 1, nSeqRowIndex);
            this.m_User = XcaliburQuanComponentCollection.FromXcaliburQuanComponentCollection(userCount, pLCQuanFile, 1, nSeqRowIndex);
        }

        /// <summary>
        /// The total number of quan components of the file; every one of them is in the
        /// selected set for any row.
        /// </summary>
        private unsafe int GetNumberQuanComponents(CQuanFile* pLCQuanFile, int nSeqRowIndex)
        {
            // The row index is not used, so the total is the same for every row.
            return Module1.CQuanFile_GetComponentCount(pLCQuanFile);
        }

        /// <summary>
        /// The number of quan components whose results in the row have an integration of
        /// nPeakType (0 method, 1 user, 2 manual).
        /// </summary>
        private unsafe int GetNumberQuanComponentsForPeakType(CQuanFile* pLCQuanFile, int nPeakType, int nSeqRowIndex)
        {
            // Each component is tested for this row, so counts can differ from row to row.
            // Example: with three components where only the first and third were manually
            // integrated in row 2, type 2 gives 2 for that row.
            int count = 0;
            int componentCount = Module1.CQuanFile_GetComponentCount(pLCQuanFile);
            for (int i = 0; i < componentCount; i++)
            {
                if (Module1.CQuanComponent_HasIntegrationType(Module1.CQuanFile_GetComponent(pLCQuanFile, i), nPeakType, nSeqRowIndex) != 0)
                {
                    count++;
                }
            }
            return count;
        }

        public virtual object Clone()
        {
            // MemberwiseClone copies the five references; each non-null one is then replaced by
            // its clone, so the copy shares no collection or sample with the original.
            XcaliburQuanResult result = (XcaliburQuanResult) base.MemberwiseClone();
            if (this.m_Selected != null)
            {
                result.m_Selected = (XcaliburQuanComponentCollection) this.m_Selected.Clone();
            }
            if (this.m_Manual != null)
            {
                result.m_Manual = (XcaliburQuanComponentCollection) this.m_Manual.Clone();
            }
            if (this.m_Method != null)
            {
                result.m_Method = (XcaliburQuanComponentCollection) this.m_Method.Clone();
            }
            if (this.m_Sample != null)
            {
                result.m_Sample = (XcaliburSample) this.m_Sample.Clone();
            }
            if (this.m_User != null)
            {
                result.m_User = (XcaliburQuanComponentCollection) this.m_User.Clone();
            }
            return result;
        }

        internal static unsafe XcaliburQuanResult FromXcaliburQuanResult(CQuanFile* pLCQuanFile, int nSeqRowIndex)
        {
            return new XcaliburQuanResult(pLCQuanFile, nSeqRowIndex);
        }

        public XcaliburQuanComponentCollection Manual
        {
            get
            {
                return this.m_Manual;
            }
        }

        public XcaliburQuanComponentCollection Method
        {
            get
            {
                return this.m_Method;
            }
        }

        public XcaliburSample Sample
        {
            get
            {
                return this.m_Sample;
            }
        }

        public XcaliburQuanComponentCollection Selected
        {
            get
            {
                return this.m_Selected;
            }
        }

        public XcaliburQuanComponentCollection User
        {
            get
            {
                return this.m_User;
            }
        }
    }
}
