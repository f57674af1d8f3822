/*
 * Mirrors one native sequence row in managed fields, so it can be read and edited without holding
 * the native pointer. FromCSeqRow copies the nine numeric values in a single native call and then
 * each of the sixteen texts by field number. ToCSeqRow does the same in reverse, so the two
 * methods must keep the same pairing of field and number. The five user texts live in a fixed
 * array that the constructor allocates and that both copy methods and the one-based indexer reuse.
 * Property setters store values as given, with no checks, and nothing reaches the native row until
 * the next ToCSeqRow.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ThermoFisher.Foundation.IO
{
    /// <summary>
    /// The sample (sequence row) of a raw file: a managed copy of the native row. Read it with
    /// RawFile.SeqRow; changes reach the file only through RawFile.UpdateSequenceRow.
    /// </summary>
    public class SequenceRow
    {
        /// <summary>
        /// Numbers of the text fields of the native row, as passed to the native text accessors.
        /// The five user texts follow UserText1 in order (11 to 15).
        /// </summary>
        private enum TextField
        {
            /// <summary>
            /// These numbers are the only link between a managed field and its native text slot;
            /// renumbering or reordering them changes which native text each property reads and
            /// writes.
            /// </summary>
            SampleId = 0,
            SampleName = 1,
            FileName = 2,
            Path = 3,
            InstMeth = 4,
            ProcMeth = 5,
            CalFile = 6,
            Level = 7,
            Position = 8,
            Barcode = 9,
            Comment = 10,
            /// <summary>
            /// The user texts are reached as UserText1 + i for i from 0 to 4, giving fields 11 to
            /// 15; no member is declared for 12 to 15.
            /// </summary>
            UserText1 = 11
        }

        /// <summary>
        /// Sizes the user text array and bounds both copy loops and the indexer, so it must equal
        /// the number of native user text fields from UserText1 on.
        /// </summary>
        private const int UserTextCount = 5;

        /// <summary>
        /// A new row holds the enum value numbered 0. FromCSeqRow overwrites it by casting the
        /// native integer, and a code with no named member is kept as its number and written back
        /// unchanged.
        /// </summary>
        private SampleType m_SampleType;
        private BarcodeStatusType m_BarcodeStatus;
        private int m_RowNumber;
        private int m_Revision;
        private double m_InjVol;
        private double m_SampleWt;
        private double m_SampleVol;
        private double m_ISTDAmt;
        private double m_DilFactor;
        private string m_SampleId;
        private string m_SampleName;
        private string m_SampleFileName;
        private string m_Path;
        private string m_InstMeth;
        private string m_ProcMeth;
        private string m_CalFile;
        private string m_Level;
        private string m_Position;
        private string m_Barcode;
        private string m_Comment;
        private string[] m_UserTexts;

        /// <summary>
        /// An empty row: every text is empty and every number 0.
        /// </summary>
        public SequenceRow()
        {
            m_SampleId = string.Empty;
            m_SampleName = string.Empty;
            m_SampleFileName = string.Empty;
            m_Path = string.Empty;
            m_InstMeth = string.Empty;
            m_ProcMeth = string.Empty;
            m_CalFile = string.Empty;
            m_Level = string.Empty;
            m_Position = string.Empty;
            m_Barcode = string.Empty;
            m_Comment = string.Empty;
            // The array is allocated only here; FromCSeqRow fills this same array in place, so it
            // relies on this constructor having run.
            m_UserTexts = new string[UserTextCount];
            for (int i = 0; i < UserTextCount; i++)
            {
                m_UserTexts[i] = string.Empty;
            }
        }

        /// <summary>
        /// Copies every field out of the native row. A null row leaves this object unchanged.
        /// </summary>
        internal unsafe void FromCSeqRow(CSeqRow* seqRow)
        {
            if (seqRow == null)
            {
                return;
            }
            int sampleType;
            int barcodeStatus;
            int rowNumber;
            int revision;
            double injVol;
            double sampleWt;
            double sampleVol;
            double istdAmt;
            double dilFactor;
            // One native call fills all nine locals through their addresses; the argument order is
            // the native order and must match CSeqRow_SetNumbers in ToCSeqRow.
            Module1.CSeqRow_GetNumbers(seqRow, &sampleType, &barcodeStatus, &rowNumber, &revision, &injVol, &sampleWt, &sampleVol, &istdAmt, &dilFactor);
            m_SampleType = (SampleType)sampleType;
            m_BarcodeStatus = (BarcodeStatusType)barcodeStatus;
            m_RowNumber = rowNumber;
            m_Revision = revision;
            m_InjVol = injVol;
            m_SampleWt = sampleWt;
            m_SampleVol = sampleVol;
            m_ISTDAmt = istdAmt;
            m_DilFactor = dilFactor;
            // Each text becomes a new managed string, so later changes to the native row do not
            // show in this object.
            m_SampleId = GetText(seqRow, (int)TextField.SampleId);
            m_SampleName = GetText(seqRow, (int)TextField.SampleName);
            m_SampleFileName = GetText(seqRow, (int)TextField.FileName);
            m_Path = GetText(seqRow, (int)TextField.Path);
            m_InstMeth = GetText(seqRow, (int)TextField.InstMeth);
            m_ProcMeth = GetText(seqRow, (int)TextField.ProcMeth);
            m_CalFile = GetText(seqRow, (int)TextField.CalFile);
            m_Level = GetText(seqRow, (int)TextField.Level);
            m_Position = GetText(seqRow, (int)TextField.Position);
            m_Barcode = GetText(seqRow, (int)TextField.Barcode);
            m_Comment = GetText(seqRow, (int)TextField.Comment);
            for (int i = 0; i < UserTextCount; i++)
            {
                // For i = 0 this reads field 11, and for i = 4 field 15.
                m_UserTexts[i] = GetText(seqRow, (int)TextField.UserText1 + i);
            }
        }

        /// <summary>
        /// Writes every field into the native row in place. A null row is skipped.
        /// </summary>
        internal unsafe void ToCSeqRow(CSeqRow* seqRow)
        {
            if (seqRow == null)
            {
                return;
            }
            // Numbers are written in the same argument order as CSeqRow_GetNumbers, so a row that
            // is read and written back unchanged keeps its values.
            Module1.CSeqRow_SetNumbers(seqRow, (int)m_SampleType, (int)m_BarcodeStatus, m_RowNumber, m_Revision, m_InjVol, m_SampleWt, m_SampleVol, m_ISTDAmt, m_DilFactor);
            SetText(seqRow, (int)TextField.SampleId, m_SampleId);
            SetText(seqRow, (int)TextField.SampleName, m_SampleName);
            // The FileName property is stored in m_SampleFileName and maps to native field 2.
            SetText(seqRow, (int)TextField.FileName, m_SampleFileName);
            SetText(seqRow, (int)TextField.Path, m_Path);
            SetText(seqRow, (int)TextField.InstMeth, m_InstMeth);
            SetText(seqRow, (int)TextField.ProcMeth, m_ProcMeth);
            SetText(seqRow, (int)TextField.CalFile, m_CalFile);
            SetText(seqRow, (int)TextField.Level, m_Level);
            SetText(seqRow, (int)TextField.Position, m_Position);
            SetText(seqRow, (int)TextField.Barcode, m_Barcode);
            SetText(seqRow, (int)TextField.Comment, m_Comment);
            for (int i = 0; i < UserTextCount; i++)
            {
                // Slot i of the array goes to native field 11 + i, the reverse of the read loop in
                // FromCSeqRow.
                SetText(seqRow, (int)TextField.UserText1 + i, m_UserTexts[i]);
            }
        }

        /// <summary>
        /// A null native text reads as an empty string.
        /// </summary>
        private static unsafe string GetText(CSeqRow* seqRow, int field)
        {
            return new string(Module1.CSeqRow_GetText(seqRow, field));
        }

        /// <summary>
        /// The text is passed as UTF-16 and freed right after the call, so the native side must
        /// copy it.
        /// </summary>
        private static unsafe void SetText(CSeqRow* seqRow, int field, string text)
        {
            // A null string gives IntPtr.Zero, so the native setter then receives a null pointer.
            IntPtr nativeText = Marshal.StringToHGlobalUni(text);
            Module1.CSeqRow_SetText(seqRow, field, (char*)nativeText.ToPointer());
            // The buffer is freed right after the call, so each SetText leaves no unmanaged memory
            // behind; FreeHGlobal accepts IntPtr.Zero, so a null text frees nothing.
            Marshal.FreeHGlobal(nativeText);
        }

        public SampleType SampleType
        {
            get { return m_SampleType; }
            set { m_SampleType = value; }
        }

        public BarcodeStatusType BarcodeStatus
        {
            get { return m_BarcodeStatus; }
            set { m_BarcodeStatus = value; }
        }

        public int RowNumber
        {
            get { return m_RowNumber; }
            set { m_RowNumber = value; }
        }

        public int Revision
        {
            get { return m_Revision; }
            set { m_Revision = value; }
        }

        /// <summary>
        /// The amounts are plain doubles with no range check; any value, including a negative value
        /// or NaN, is written to the native row as it stands.
        /// </summary>
        public double InjVol
        {
            get { return m_InjVol; }
            set { m_InjVol = value; }
        }

        public double SampleWt
        {
            get { return m_SampleWt; }
            set { m_SampleWt = value; }
        }

        public double SampleVol
        {
            get { return m_SampleVol; }
            set { m_SampleVol = value; }
        }

        public double ISTDAmt
        {
            get { return m_ISTDAmt; }
            set { m_ISTDAmt = value; }
        }

        public double DilFactor
        {
            get { return m_DilFactor; }
            set { m_DilFactor = value; }
        }

        /// <summary>
        /// The string setters accept null, which is stored and later sent to the native setter as a
        /// null pointer by ToCSeqRow.
        /// </summary>
        public string SampleId
        {
            get { return m_SampleId; }
            set { m_SampleId = value; }
        }

        public string SampleName
        {
            get { return m_SampleName; }
            set { m_SampleName = value; }
        }

        public string FileName
        {
            get { return m_SampleFileName; }
            set { m_SampleFileName = value; }
        }

        public string Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }

        public string InstMeth
        {
            get { return m_InstMeth; }
            set { m_InstMeth = value; }
        }

        public string ProcMeth
        {
            get { return m_ProcMeth; }
            set { m_ProcMeth = value; }
        }

        public string CalFile
        {
            get { return m_CalFile; }
            set { m_CalFile = value; }
        }

        public string Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        public string Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        public string Barcode
        {
            get { return m_Barcode; }
            set { m_Barcode = value; }
        }

        public string Comment
        {
            get { return m_Comment; }
            set { m_Comment = value; }
        }

        /// <summary>
        /// One-based, indexes 1 to 5. Any other index reads as an empty string, and a write to it
        /// is ignored.
        /// </summary>
        [IndexerName("UserText")]
        public string this[int index]
        {
            get
            {
                if (index >= 1 && index <= UserTextCount)
                {
                    // Index 1 maps to slot 0 and native field 11; index 5 maps to slot 4 and field
                    // 15.
                    return m_UserTexts[index - 1];
                }
                return string.Empty;
            }
            set
            {
                // The setter uses the same bounds as the getter, so an index of 0 or 6 neither
                // throws nor changes anything.
                if (index >= 1 && index <= UserTextCount)
                {
                    m_UserTexts[index - 1] = value;
                }
            }
        }
    }
}
