/*
 * Holds a managed copy of one sequence row: numeric fields, sample type and barcode status mapped
 * to enums, eleven named text fields and five user texts. Everything is read in the constructor,
 * so the object does not touch native memory once built. Native codes outside the known ranges
 * fall back to a default instead of throwing, and the UserText indexer returns an empty string for
 * an index outside 1 to 5.
 */
namespace ThermoFisher.Foundation.IO
{
    using System;
    using System.Runtime.CompilerServices;

    public partial class XcaliburSample : ICloneable
    {
        internal XcaliburBarcodeStatus m_BarcodeStatus;
        internal string m_Barcode;
        internal string m_CalFile;
        internal string m_Comment;
        /// <summary>
        /// Numeric fields are stored exactly as the native row returns them, with no unit
        /// conversion or range check.
        /// </summary>
        internal double m_DilFactor;
        internal double m_InjVol;
        internal string m_InstMeth;
        internal double m_ISTDAmt;
        internal string m_Level;
        internal string m_Path;
        internal string m_Position;
        internal string m_ProcMeth;
        internal int m_Revision;
        internal int m_RowNumber;
        internal XcaliburSampleType m_SampleType;
        internal string m_SampleFileName;
        internal string m_SampleId;
        internal string m_SampleName;
        internal double m_SampleVol;
        internal double m_SampleWt;
        /// <summary>
        /// Holds user texts 1 to 5 in array slots 0 to 4; the UserText indexer does the index
        /// shift.
        /// </summary>
        internal string[] m_UserTexts;

        private XcaliburSample()
        {
        }

        /// <summary>
        /// Copies every field of the native sequence row through the accessors SequenceRow uses:
        /// the numbers in one call, the texts by field number (0 sample id, 1 sample name, 2 file
        /// name, 3 path, 4 instrument method, 5 processing method, 6 calibration file, 7 level,
        /// 8 position, 9 barcode, 10 comment, 11..15 user texts 1..5).
        /// </summary>
        private unsafe XcaliburSample(CSeqRow* seqRow)
        {
            // The native numbers are written into these locals through pointers. Taking their
            // addresses needs no fixed block, because locals do not move.
            int sampleType;
            int barcodeStatus;
            int rowNumber;
            int revision;
            double injVol;
            double sampleWt;
            double sampleVol;
            double istdAmt;
            double dilFactor;
            // One call fills all nine values in the order the pointers are listed. Swapping two
            // arguments of the same type would still compile but would mix up the fields.
            Module1.CSeqRow_GetNumbers(seqRow, &sampleType, &barcodeStatus, &rowNumber, &revision, &injVol, &sampleWt, &sampleVol, &istdAmt, &dilFactor);
            // Raw codes go through the helpers below rather than a cast, so an unknown code
            // becomes a known enum member.
            this.m_SampleType = this.getSampleType(sampleType);
            this.m_BarcodeStatus = this.getBarcodeStatus(barcodeStatus);
            this.m_RowNumber = rowNumber;
            this.m_Revision = revision;
            this.m_InjVol = injVol;
            this.m_SampleWt = sampleWt;
            this.m_SampleVol = sampleVol;
            this.m_ISTDAmt = istdAmt;
            this.m_DilFactor = dilFactor;
            // new string(char*) copies the native characters up to the terminating null, so the
            // managed strings do not depend on the native buffer afterwards.
            this.m_SampleId = new string(Module1.CSeqRow_GetText(seqRow, 0));
            this.m_SampleName = new string(Module1.CSeqRow_GetText(seqRow, 1));
            this.m_SampleFileName = new string(Module1.CSeqRow_GetText(seqRow, 2));
            this.m_Path = new string(Module1.CSeqRow_GetText(seqRow, 3));
            this.m_InstMeth = new string(Module1.CSeqRow_GetText(seqRow, 4));
            this.m_ProcMeth = new string(Module1.CSeqRow_GetText(seqRow, 5));
            this.m_CalFile = new string(Module1.CSeqRow_GetText(seqRow, 6));
            this.m_Level = new string(Module1.CSeqRow_GetText(seqRow, 7));
            this.m_Position = new string(Module1.CSeqRow_GetText(seqRow, 8));
            this.m_Barcode = new string(Module1.CSeqRow_GetText(seqRow, 9));
            this.m_Comment = new string(Module1.CSeqRow_GetText(seqRow, 10));
            this.m_UserTexts = new string[5];
            for (int i = 0; i < 5; i++)
            {
                // Text field 11 + i fills user text i + 1. For example, i = 4 reads field 15 into
                // slot 4, which UserText[5] returns.
                this.m_UserTexts[i] = new string(Module1.CSeqRow_GetText(seqRow, 11 + i));
            }
        }

        public virtual object Clone()
        {
            // A shallow copy: the strings are immutable and the numbers are values, but the user
            // text array is shared with the original. No shown member writes to that array after
            // construction.
            return (XcaliburSample) base.MemberwiseClone();
        }

        private XcaliburBarcodeStatus getBarcodeStatus(int status)
        {
            switch (status)
            {
                case 0:
                    return XcaliburBarcodeStatus.XBarcodeNoRead;

                case 1:
                    return XcaliburBarcodeStatus.XBarcodeRead;

                case 2:
                    return XcaliburBarcodeStatus.XBarcodeUnreadable;

                case 3:
                    return XcaliburBarcodeStatus.XBarcodeError;
            }
            // Any code outside 0 to 3 is reported as XBarcodeNoRead, the same as code 0, so
            // callers cannot tell an unknown code from a no-read.
            return XcaliburBarcodeStatus.XBarcodeNoRead;
        }

        private XcaliburSampleType getSampleType(int sample)
        {
            switch (sample)
            {
                case 0:
                    return XcaliburSampleType.XSampleUnknown;

                case 1:
                    return XcaliburSampleType.XSampleBlank;

                case 2:
                    return XcaliburSampleType.XSampleQC;

                case 3:
                    return XcaliburSampleType.XSampleStdClear;

                case 4:
                    return XcaliburSampleType.XSampleStdUpdate;

                case 5:
                    return XcaliburSampleType.XSampleStdBracket;

                case 6:
                    return XcaliburSampleType.XSampleStdBracketStart;

                case 7:
                    return XcaliburSampleType.XSampleStdBracketEnd;

                case 8:
                    return XcaliburSampleType.XSampleProgram;

                case 9:
                    return XcaliburSampleType.XSampleNumbersOfDifferentTypes;
            }
            // Codes outside 0 to 9, negatives included, are reported as XSampleUnknown and cannot
            // be told apart from code 0.
            return XcaliburSampleType.XSampleUnknown;
        }

        internal static unsafe XcaliburSample FromXcaliburSample(CSeqRow* seqRow)
        {
            return new XcaliburSample(seqRow);
        }

        public string Barcode
        {
            get
            {
                return this.m_Barcode;
            }
        }

        public XcaliburBarcodeStatus BarcodeStatus
        {
            get
            {
                return this.m_BarcodeStatus;
            }
        }

        public string CalFile
        {
            get
            {
                return this.m_CalFile;
            }
        }

        public string Comment
        {
            get
            {
                return this.m_Comment;
            }
        }

        public double DilFactor
        {
            get
            {
                return this.m_DilFactor;
            }
        }

        /// <summary>
        /// Exposes m_SampleFileName; the directory is held separately in Path.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.m_SampleFileName;
            }
        }

        public double InjVol
        {
            get
            {
                return this.m_InjVol;
            }
        }

        public string InstMeth
        {
            get
            {
                return this.m_InstMeth;
            }
        }

        public double ISTDAmt
        {
            get
            {
                return this.m_ISTDAmt;
            }
        }

        public string Level
        {
            get
            {
                return this.m_Level;
            }
        }

        public string Path
        {
            get
            {
                return this.m_Path;
            }
        }

        public string Position
        {
            get
            {
                return this.m_Position;
            }
        }

        public string ProcMeth
        {
            get
            {
                return this.m_ProcMeth;
            }
        }

        public int Revision
        {
            get
            {
                return this.m_Revision;
            }
        }

        public int RowNumber
        {
            get
            {
                return this.m_RowNumber;
            }
        }

        public string SampleId
        {
            get
            {
                return this.m_SampleId;
            }
        }

        public string SampleName
        {
            get
            {
                return this.m_SampleName;
            }
        }

        public XcaliburSampleType SampleType
        {
            get
            {
                return this.m_SampleType;
            }
        }

        public double SampleVol
        {
            get
            {
                return this.m_SampleVol;
            }
        }

        public double SampleWt
        {
            get
            {
                return this.m_SampleWt;
            }
        }

        [IndexerName("UserText")]
        public string this[int index]
        {
            get
            {
                // One-based: UserText[1] returns slot 0 and UserText[5] returns slot 4. Index 0, 6
                // or any other value returns string.Empty rather than throwing.
                switch (index)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        return this.m_UserTexts[index - 1];
                }
                return string.Empty;
            }
        }
    }
}
