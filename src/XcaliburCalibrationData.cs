using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.ExceptionServices;
#pragma warning disable 1591
namespace ThermoFisher.Foundation.IO
{
    #region XcaliburTargetIonRatioCollection Class
    public class XcaliburTargetIonRatioCollection : IEnumerable<XcaliburTargetIonRatio>, ICloneable
    {
        private List<XcaliburTargetIonRatio> m_targetIonRatio;

        #region Constructors
        unsafe private XcaliburTargetIonRatioCollection
            (CCalibrationData* objectCalibrationData)
        {
            // One entry is added for each native target ion ratio, in native index order.
            this.m_targetIonRatio = new List<XcaliburTargetIonRatio>();
            // The native count is read again on every pass, so the native data must not change
            // while the loop runs.
            for (int index = 0;
                index < calibration.CCalibrationData.GetTargetIonRatioCount(objectCalibrationData);
                index++)
            {
                XcaliburTargetIonRatio newTargetIonratio =
                    XcaliburTargetIonRatio.FromXcaliburTargetIonRatio(calibration.CCalibrationData.GetTargetIonRatio(objectCalibrationData, index));
                // The index always equals the current list size here, so Insert appends just as
                // Add would.
                this.m_targetIonRatio.Insert(index, newTargetIonratio);
            }
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// returns the XcaliburTargetIonRatio object specified by index
        /// </summary>
        /// <param name="index"></param>
        /// <returns>
        /// returns the XcaliburTargetIonRatio object specified by index
        /// </returns>
        [System.Runtime.CompilerServices.IndexerName("default")]
        public XcaliburTargetIonRatio this[int index]
        {
            get { return this.m_targetIonRatio[index]; }
            set { this.m_targetIonRatio[index] = value; }
        }

        /// <summary>
        /// Count Property returns the number of items in this collection
        /// </summary>
        public int Count
        {
            get { return this.m_targetIonRatio.Count; }
        }

        /// <summary>
        /// Clone the target ion ratio collection object.
        /// </summary>
        /// <returns>the target ion ratio collection cloned object</returns>
        public virtual object Clone()
        {
            // MemberwiseClone shares the list reference, so a new list holding cloned items
            // replaces it. Otherwise the clone and the original would change together.
            XcaliburTargetIonRatioCollection newTargetIonratioCollection =
                                (XcaliburTargetIonRatioCollection)this.MemberwiseClone();
            if (this.m_targetIonRatio != null)
            {
                newTargetIonratioCollection.m_targetIonRatio =
                        new List<XcaliburTargetIonRatio>();
                foreach (XcaliburTargetIonRatio item in this.m_targetIonRatio)
                {
                    newTargetIonratioCollection.m_targetIonRatio.Add((XcaliburTargetIonRatio)item.Clone());
                }
            }
            return newTargetIonratioCollection;
        }

        /// <summary>
        /// Returns an enumerator to the target ion ratio collection.
        /// </summary>
        /// <returns>the target ion ratio collection enumerator</returns>
        public virtual IEnumerator<XcaliburTargetIonRatio> GetEnumerator()
        {
            // The cast boxes List's struct enumerator. The enumerator fails if the list is changed
            // during enumeration.
            return (IEnumerator<XcaliburTargetIonRatio>)this.m_targetIonRatio.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator to the target ion ratio collection.
        /// </summary>
        /// <returns>the target ion ratio collection enumerator</returns>
        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_targetIonRatio.GetEnumerator();
        }

        /// <summary>
        /// Returns the target ion ratio object located at the index
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>the target ion ratio object located at the index</returns>
        public XcaliburTargetIonRatio Item(int index)
        {
            return this.m_targetIonRatio[index];
        }

        #endregion Public Methods

        #region Internal static methods
        /// <summary>
        /// Converts the unmanaged object into the C# object
        /// </summary>
        /// <param name="objCalibData">CCalibrationData unmanaged pointer</param>
        /// <returns>C# version of XcaliburTargetIonRatioCollection object pointed by pointer</returns>
        unsafe internal static XcaliburTargetIonRatioCollection
            FromXcaliburTargetIonRatioCollection(CCalibrationData* objCalibData)
        {
            return new XcaliburTargetIonRatioCollection(objCalibData);
        }
        #endregion Internal static methods

    }
    #endregion XcaliburTargetIonRatioCollection Class
    #region XcaliburCalibrationData Class
    /// <summary>
    /// class XcaliburCalibrationData
    /// </summary>
    public partial class XcaliburCalibrationData : ICloneable
    {
        #region Variable declarations
        internal string m_ComponentName;
        internal XcaliburReplicateCollection m_ReplicateCollection;
        internal XcaliburTargetIonRatioCollection m_TargetIonRatios;
        #endregion Variable declarations
        #region Constructors
        unsafe private XcaliburCalibrationData(CCalibrationData* pCalibrationData)
        {
            this.m_ComponentName = new string(Module1.CCalibrationData_GetComponentName(pCalibrationData));
            this.m_ReplicateCollection = XcaliburReplicateCollection.FromXcaliburReplicateCollection(pCalibrationData);
            this.m_TargetIonRatios = XcaliburTargetIonRatioCollection.FromXcaliburTargetIonRatioCollection(pCalibrationData);
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Component Name string
        /// </summary>
        public string ComponentName
        {
            get { return this.m_ComponentName; }
        }
        /// <summary>
        /// ReplicateCollection
        /// </summary>
        public XcaliburReplicateCollection Replicates
        {
            get { return this.m_ReplicateCollection; }
        }
        /// <summary>
        /// Target Ion Ratios
        /// </summary>
        public XcaliburTargetIonRatioCollection TargetIonRatios
        {
            get { return this.m_TargetIonRatios; }
        }
        /// <summary>
        /// Clone the calibration data object.
        /// </summary>
        /// <returns>the calibration data cloned object.</returns>
        public virtual object Clone()
        {
            // Both child collections are cloned, so the copy shares no mutable state with the
            // original. The component name string is shared, since strings are immutable.
            XcaliburCalibrationData newCalibrationData =
                (XcaliburCalibrationData)this.MemberwiseClone();
            if (m_ReplicateCollection != null)
            {
                newCalibrationData.m_ReplicateCollection =
                    (XcaliburReplicateCollection)m_ReplicateCollection.Clone();
            }
            if (m_TargetIonRatios != null)
            {
                newCalibrationData.m_TargetIonRatios =
                    (XcaliburTargetIonRatioCollection)m_TargetIonRatios.Clone();
            }
            return newCalibrationData;
        }
        #endregion Public Methods
        #region Internal static methods
        /// <summary>
        /// Converts the unmanaged object into the C# object
        /// </summary>
        /// <param name="pCalibrationData">calibration data unmanaged handle</param>
        /// <returns>C# version of calibration data object</returns>
        unsafe internal static XcaliburCalibrationData
            FromXcaliburCalibrationData(CCalibrationData* pCalibrationData)
        {
            return new XcaliburCalibrationData(pCalibrationData);
        }
        #endregion Internal static Methods
    }
    #endregion XcaliburCalibrationData Class
    #region XcaliburCalibrationCollection Class
    /// <summary>
    /// XcaliburCalibrationCollection class.
    /// </summary>
    public partial class XcaliburCalibrationCollection : ICloneable, IEnumerable<XcaliburCalibrationData>,
        IDisposable
    {
        #region Variable declarations
        private static Resources ResLoader;
        unsafe private CCalibrationFile* pCalibrationFile;
        unsafe private CCalibrationData* pCalibrationData;
        private List<XcaliburCalibrationData> m_CalibrationData;
        private int m_Count;
        private string m_FileName;
        private XcaliburHeader m_Header;
        private bool m_NewFile;
        private bool m_ReadOnly;
        #endregion Variable declarations

        #region Constructors
        /// <summary>
        /// Opens the native calibration file and copies its header and every calibration data
        /// entry, in native order. A read-only open of a missing file throws
        /// FileNotFoundException; a file the native side cannot open throws IOException.
        /// </summary>
        unsafe private XcaliburCalibrationCollection(string fileName, bool readOnly)
        {
            bool exists = System.IO.File.Exists(fileName);
            if (readOnly && !exists)
            {
                throw new System.IO.FileNotFoundException("The calibration file does not exist.", fileName);
            }
            fixed (char* pFileName = fileName)
            {
                this.pCalibrationFile = Module1.CCalibrationFile_Open(pFileName, readOnly ? 1 : 0);
            }
            if (this.pCalibrationFile == null)
            {
                throw new System.IO.IOException("The calibration file could not be opened: " + fileName);
            }
            this.m_FileName = fileName;
            this.m_ReadOnly = readOnly;
            this.m_NewFile = !exists;
            this.m_Header = XcaliburHeader.FromXcaliburHeader(Module1.CCalibrationFile_GetHeader(this.pCalibrationFile));
            this.m_CalibrationData = new List<XcaliburCalibrationData>();
            this.m_Count = Module1.CCalibrationFile_GetCalibrationDataCount(this.pCalibrationFile);
            for (int index = 0; index < this.m_Count; index++)
            {
                this.pCalibrationData = Module1.CCalibrationFile_GetCalibrationData(this.pCalibrationFile, index);
                this.m_CalibrationData.Add(XcaliburCalibrationData.FromXcaliburCalibrationData(this.pCalibrationData));
            }
        }
        #endregion Constructors

        /// <summary>
        /// This releases the native calibration file and clears both pointers. The data pointer is
        /// cleared together with the file pointer because it points into data owned by that file. A
        /// null file pointer makes the call do nothing.
        /// </summary>
        unsafe private void DestroyCalibration()
        {
            {
                CCalibrationFile* calibrationFile = this.pCalibrationFile;
                if (calibrationFile != null)
                {
                    // The native Destroy call runs before the memory is freed, because the object
                    // must still be valid while it is destroyed.
                    calibration.CCalibrationFile.Destroy(calibrationFile);
                    IOUtil.delete(calibrationFile);
                    // The pointers are cleared so that no later call can destroy or read freed
                    // native memory.
                    this.pCalibrationFile = null;
                    this.pCalibrationData = null;
                }
            }
            return;
        }

        /// <summary>
        /// This does the same release as DestroyCalibration and is the path used by Dispose(false).
        /// </summary>
        unsafe private void FinalizeCalibration()
        {
            {
                CCalibrationFile* calibrationFile = this.pCalibrationFile;
                if (calibrationFile != null)
                {
                    calibration.CCalibrationFile.Destroy(calibrationFile);
                    IOUtil.delete(calibrationFile);
                    this.pCalibrationFile = null;
                    this.pCalibrationData = null;
                }
            }
            return;
        }

        /// <summary>
        /// This does the same release as DestroyCalibration and is also safe to call when no file
        /// is open.
        /// </summary>
        unsafe private void CloseCalibration()
        {
            {
                CCalibrationFile* calibrationFile = this.pCalibrationFile;
                if (calibrationFile != null)
                {
                    calibration.CCalibrationFile.Destroy(calibrationFile);
                    IOUtil.delete(calibrationFile);
                    this.pCalibrationFile = null;
                    this.pCalibrationData = null;
                }
            }
            return;
        }

        /// <summary>
        /// Opens a Calibration file.
        /// </summary>
        /// <param name="fileName">name of the calibration file</param>
        /// <returns>
        /// returns the calibration object.
        /// </returns>
        public static XcaliburCalibrationCollection FromFile(string fileName)
        {
            // The second argument is passed as true for files opened through this method. Its
            // meaning is fixed by the constructor.
            return new XcaliburCalibrationCollection(fileName, true);
        }

        /// <summary>
        /// Clone the calibration collection object.
        /// </summary>
        /// <returns>the calibration collection cloned object.</returns>
        public virtual unsafe object Clone()
        {
            // The clone is a managed copy: it holds no native file or data pointer, so only the
            // original releases the native file.
            XcaliburCalibrationCollection newCalibrationCollection =
                            (XcaliburCalibrationCollection)this.MemberwiseClone();
            newCalibrationCollection.pCalibrationFile = null;
            newCalibrationCollection.pCalibrationData = null;
            //Clone the Header object.
            if (this.m_Header != null)
            {
                newCalibrationCollection.m_Header = (XcaliburHeader)this.m_Header.Clone();
            }
            //Clone the Calibration Data.
            if (m_CalibrationData != null)
            {
                // Each calibration entry is cloned into a new list, so changes made through the
                // clone's indexer do not affect the original.
                newCalibrationCollection.m_CalibrationData = new List<XcaliburCalibrationData>();
                foreach (XcaliburCalibrationData item in this.m_CalibrationData)
                {
                    newCalibrationCollection.m_CalibrationData.Add((XcaliburCalibrationData)item.Clone());
                }
            }
            return newCalibrationCollection;
        }

        #region Public Method
        /// <summary>
        /// returns the XcaliburCalibrationData object specified by index
        /// </summary>
        /// <param name="index">array index</param>
        /// <returns>the XcaliburCalibraitionData object specified by index</returns>
        [System.Runtime.CompilerServices.IndexerName("default")]
        public XcaliburCalibrationData this[int index]
        {
            get { return this.m_CalibrationData[index]; }
            set { this.m_CalibrationData[index] = value; }
        }

        /// <summary>
        /// returns an enumerator to the calibration collection
        /// </summary>
        /// <returns>calibration collection enumerator</returns>
        public virtual IEnumerator<XcaliburCalibrationData> GetEnumerator()
        {
            return (IEnumerator<XcaliburCalibrationData>)this.m_CalibrationData.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        /// <summary>
        /// returns an enumerator to the calibration collection
        /// </summary>
        /// <returns>calibration collection enumerator</returns>
        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_CalibrationData.GetEnumerator();
        }

        /// <summary>
        /// returns the calibration data object located at the index
        /// </summary>
        /// <param name="index">array index</param>
        /// <returns>calibration data object at the index</returns>
        public XcaliburCalibrationData Item(int index)
        {
            return this.m_CalibrationData[index];
        }

        /// <summary>
        /// Count property of the object
        /// </summary>
        public int Count
        {
            // This returns the stored m_Count, not the size of the list. Setting items through the
            // indexer does not change it.
            get { return m_Count; }
        }

        /// <summary>
        /// returns the header object
        /// </summary>
        public XcaliburHeader Header
        {
            get { return this.m_Header; }
        }

        /// <summary>
        /// The file name of the calibration file.
        /// </summary>
        public string FileName
        {
            get { return this.m_FileName; }
        }

        /// <summary>
        /// Whether the file is a new file.
        /// </summary>
        public bool NewFile
        {
            get { return this.m_NewFile; }
        }

        /// <summary>
        /// The attribute lets a corrupted-state exception raised by the native destroy call reach
        /// this method's frame, where it would otherwise not be caught.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool disposing)
        {
            // Both branches release the native file in the same way. After the first release the
            // pointers are set to null, so a repeated Dispose call or a later finalizer pass does
            // nothing.
            if (disposing)
            {
                {
                    CCalibrationFile* calibrationFile = this.pCalibrationFile;
                    if (calibrationFile != null)
                    {
                        calibration.CCalibrationFile.Destroy(calibrationFile);
                        IOUtil.delete(calibrationFile);
                        this.pCalibrationFile = null;
                        this.pCalibrationData = null;
                    }
                }
            }
            else
            {
                this.FinalizeCalibration();
            }
            return;
        }

        /// <summary>
        /// Close the calibration file.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Once the native file has been released, finalization is no longer needed.
            GC.SuppressFinalize(this);
        }
        #endregion Public Method
    }
    #endregion XcaliburCalibrationCollection Class
    #region StructureInfo Class
    /// <summary>
    /// Structure Info class.
    /// </summary>
    public class StructureInfo
    {
        #region Variable declarations
        private ValueType[] m_xl;
        private ValueType[] m_yl;
        private int num_line_points;
        private int num_points;
        private ValueType[] m_bond_type;
        private ValueType[] m_xc;
        private ValueType[] m_yc;
        private int num_circs;
        private ValueType[] m_xs;
        private ValueType[] m_ys;
        private int num_strs;
        private ValueType[] m_str_point;
        private string[] m_str;
        #endregion Variable declarations

        /// <summary>
        /// returns the XL
        /// </summary>
        public ValueType[] Xl
        {
            get { return m_xl; }
        }

        /// <summary>
        /// assigns the XL values
        /// </summary>
        /// <param name="values">Values</param>
        public unsafe void SetXl(int* values)
        {
            // Exactly 254 values are always copied, whatever the matching count field says. The
            // source must therefore have 254 readable ints. Entries past the count are copied as
            // they are.
            this.m_xl = new ValueType[254];
            for (int i = 0; i < 254; i++)
            {
                this.m_xl.SetValue(values[i], i);
            }
        }

        /// <summary>
        /// returns the YL
        /// </summary>
        public ValueType[] Yl
        {
            get { return this.m_yl; }
        }

        /// <summary>
        /// assigns the YL values.
        /// </summary>
        /// <param name="values">values</param>
        public unsafe void SetYl(int* values)
        {
            this.m_yl = new ValueType[254];
            for (int i = 0; i < 254; i++)
            {
                this.m_yl.SetValue(values[i], i);
            }
        }

        /// <summary>
        /// returns the number of line points
        /// </summary>
        public int NumberofLinePoints
        {
            get { return this.num_line_points; }
            set { this.num_line_points = value; }
        }

        /// <summary>
        /// returns the number of points
        /// </summary>
        public int NumberofPoints
        {
            get { return this.num_points; }
            set { this.num_points = value; }
        }

        /// <summary>
        /// returns the bond types.
        /// </summary>
        public ValueType[] BondType
        {
            get { return this.m_bond_type; }
        }

        /// <summary>
        /// assigns the values for bond types.
        /// </summary>
        /// <param name="values">values</param>
        public unsafe void SetBondType(sbyte* values)
        {
            // Exactly 254 sbytes are copied here, so this needs 254 readable bytes. Each one is
            // boxed into the ValueType array as an sbyte, not as an int.
            this.m_bond_type = new ValueType[254];
            for (int i = 0; i < 254; i++)
            {
                this.m_bond_type.SetValue(values[i], i);
            }
        }

        /// <summary>
        /// returns the XC
        /// </summary>
        public ValueType[] XC
        {
            get { return m_xc; }
        }

        /// <summary>
        /// assigns the values for XC.
        /// </summary>
        /// <param name="values">values</param>
        public unsafe void SetXC(int* values)
        {
            this.m_xc = new ValueType[254];
            for (int i = 0; i < 254; i++)
            {
                this.m_xc.SetValue(values[i], i);
            }
        }

        /// <summary>
        /// returns the YC
        /// </summary>
        public ValueType[] YC
        {
            get { return this.m_yc; }
        }

        /// <summary>
        /// assigns the values for YC.
        /// </summary>
        /// <param name="values">values</param>
        public unsafe void SetYC(int* values)
        {
            this.m_yc = new ValueType[254];
            for (int i = 0; i < 254; i++)
            {
                this.m_yc.SetValue(values[i], i);
            }
        }

        /// <summary>
        /// Returns the number of circles.
        /// </summary>
        public int NumberofCircles
        {
            get { return this.num_circs; }
            set { this.num_circs = value; }
        }

        /// <summary>
        /// returns the XS
        /// </summary>
        public ValueType[] XS
        {
            get { return this.m_xs; }
        }

        /// <summary>
        /// assigns the values for XS.
        /// </summary>
        /// <param name="values">values</param>
        public unsafe void SetXS(int* values)
        {
            this.m_xs = new ValueType[254];
            for (int i = 0; i < 254; i++)
            {
                this.m_xs.SetValue(values[i], i);
            }
        }

        /// <summary>
        /// returns the YS
        /// </summary>
        public ValueType[] YS
        {
            get { return this.m_ys; }
        }

        /// <summary>
        /// assigns the values for YS.
        /// </summary>
        /// <param name="values">values</param>
        public unsafe void SetYS(int* values)
        {
            this.m_ys = new ValueType[254];
            for (int i = 0; i < 254; i++)
            {
                this.m_ys.SetValue(values[i], i);
            }
        }

        /// <summary>
        /// returns the number of strings.
        /// </summary>
        public int NumberofStrings
        {
            get { return this.num_strs; }
            set { this.num_strs = value; }
        }

        /// <summary>
        /// returns the string points.
        /// </summary>
        public ValueType[] StringPoint
        {
            get { return this.m_str_point; }
        }


        /// <summary>
        /// assigns the values for string point.
        /// </summary>
        /// <param name="values">values</param>
        public unsafe void SetStringPoint(sbyte* values)
        {
            // As with the bond types, 254 sbytes are copied and boxed as sbyte values.
            this.m_str_point = new ValueType[254];
            for (int i = 0; i < 254; i++)
            {
                this.m_str_point.SetValue(values[i], i);
            }
        }

        /// <summary>
        /// returns the string values.
        /// </summary>
        public string[] StringValues
        {
            get { return this.m_str; }
        }

        /// <summary>
        /// assigns the values for string values.
        /// </summary>
        /// <param name="values">values</param>
        public unsafe void SetStringValues(StructureString* values)
        {
            // Each entry is built by reading values + i as a null-terminated sbyte string. Pointer
            // arithmetic steps by sizeof(StructureString), so each entry must hold its terminator
            // inside its own slot. Otherwise the read runs into the next entry or past the block.
            this.m_str = new string[254];
            for (int i = 0; i < 254; i++)
            {
                this.m_str.SetValue(new string((sbyte*)(values + i)), i);
            }
        }
    }
    #endregion StructureInfo Class

    #region XcaliburLibrarySearchResult Class
    /// <summary>
    /// XcaliburLibrarySearchResult class.
    /// </summary>
    public partial class XcaliburLibrarySearchResult : ICloneable
    {
        #region Variable declarations
        internal string m_CASNo;
        internal string m_ChemicalFormula;
        internal string m_CompoundName;
        internal string m_HitComment;
        internal int m_HitProbability;
        internal int m_LibraryIdentificationNumber;
        internal string m_LibraryName;
        internal int m_MolWeight;
        internal int m_OtherDatabases;
        internal int m_ReverseSimilarityNumber;
        internal int m_SimilarityNumber;
        internal List<MIPair> m_Spectrum;
        internal string m_SpectrumComment;
        internal string[] m_SynonymArray;
        internal List<StructureInfo> m_Structure;
        #endregion Variable declarations
        #region Constructors
        /// <summary>
        /// Copies the scalar hit fields, the spectrum, the synonyms and the structure of the
        /// native hit.
        /// </summary>
        unsafe private XcaliburLibrarySearchResult(CHitData* hitData)
        {
            this.m_CASNo = ConvertCASNumberToString(Module1.CHitData_GetCASNumber(hitData));
            this.m_ChemicalFormula = new string(Module1.CHitData_GetFormula(hitData));
            this.m_CompoundName = new string(Module1.CHitData_GetName(hitData));
            this.m_HitComment = new string(Module1.CHitData_GetComment(hitData));
            this.m_HitProbability = Module1.CHitData_GetProbability(hitData);
            this.m_LibraryIdentificationNumber = Module1.CHitData_GetLibraryId(hitData);
            this.m_LibraryName = new string(Module1.CHitData_GetLibraryName(hitData));
            this.m_MolWeight = Module1.CHitData_GetMolWeight(hitData);
            this.m_OtherDatabases = Module1.CHitData_GetOtherDatabases(hitData);
            this.m_ReverseSimilarityNumber = Module1.CHitData_GetReverseSimilarity(hitData);
            this.m_SimilarityNumber = Module1.CHitData_GetSimilarity(hitData);
            this.m_SpectrumComment = new string(Module1.CHitData_GetSpectrumComment(hitData));
            this.m_Spectrum = SpectrumMethod(hitData);
            this.m_SynonymArray = SynonymMethod(hitData);
            this.m_Structure = StructureMethod(hitData);
        }
        #endregion Constructors

        #region Public Methods

        #region Public Properties
        /// <summary>
        /// Returns the CAS Number.
        /// </summary>
        public string CASNo
        {
            get { return this.m_CASNo; }
        }

        /// <summary>
        /// Returns the Chemical Formula.
        /// </summary>
        public string ChemicalFormula
        {
            get { return this.m_ChemicalFormula; }
        }

        /// <summary>
        /// Returns the Compound Name.
        /// </summary>
        public string CompoundName
        {
            get { return this.m_CompoundName; }
        }

        /// <summary>
        /// Returns the Hit Comment.
        /// </summary>
        public string HitComment
        {
            get { return this.m_HitComment; }
        }

        /// <summary>
        /// returns the Hit Probability.
        /// </summary>
        public int HitProbability
        {
            get { return this.m_HitProbability; }
        }

        /// <summary>
        /// Returns the Library Identification number.
        /// </summary>
        public int LibraryIdentificationNumber
        {
            get { return this.m_LibraryIdentificationNumber; }
        }

        /// <summary>
        /// Returns the Library Name.
        /// </summary>
        public string LibraryName
        {
            get { return this.m_LibraryName; }
        }

        /// <summary>
        /// returns the mol weight.
        /// </summary>
        public int MolWeight
        {
            get { return this.m_MolWeight; }
        }

        /// <summary>
        /// Return OtherDatabases 
        /// </summary>
        public int OtherDatabases
        {
            get { return this.m_OtherDatabases; }
        }

        /// <summary>
        /// returns the Reverse Similarity Number
        /// </summary>
        public int ReverseSimilarityNumber
        {
            get { return this.m_ReverseSimilarityNumber; }
        }

        /// <summary>
        /// returns the Similarity Number
        /// </summary>
        public int SimilarityNumber
        {
            get { return this.m_SimilarityNumber; }
        }

        /// <summary>
        /// returns the mass spectrum of the library.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<MIPair> Spectrum
        {
            get { return this.m_Spectrum; }
        }

        /// <summary>
        /// retrives the mass spectrum of the library.
        /// </summary>
        /// <param name="hitData">hit data object.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        unsafe public static List<MIPair>
            SpectrumMethod(CHitData* hitData)
        {
            List<MIPair> copyMasSpec = new List<MIPair>();
            // The point count and the mass spectrum are fetched again from the native hit on every
            // iteration. The native spectrum must stay alive and unchanged for the whole loop. A
            // spectrum with zero points gives an empty list.
            for (int i = 0; i < Peak.Finder.CPeakFinder.GetPointCount(Peak.CPeak.GetMassSpectrum(hitData)); i++)
            {
                MIPair newMassSpec = new MIPair();
                newMassSpec.MipairIntensity =
                    Peak.Finder.CPeakFinder.GetIntensity(Peak.Finder.CPeakFinder.GetPoint(Peak.CPeak.GetMassSpectrum(hitData), i));
                newMassSpec.MipairMass =
                    Peak.Finder.CPeakFinder.GetMass(Peak.Finder.CPeakFinder.GetPoint(Peak.CPeak.GetMassSpectrum(hitData), i));
                copyMasSpec.Add(newMassSpec);
            }
            return copyMasSpec;
        }
        /// <summary>
        /// returns the spectrum comment
        /// </summary>
        public string SpectrumComment
        {
            get { return this.m_SpectrumComment; }
        }

        /// <summary>
        /// returns the synonym of the string.
        /// </summary>
        #pragma warning disable 1591
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        #pragma warning restore 1591
        public string[] Synonym
        {
            get { return this.m_SynonymArray; }
        }

        /// <summary>
        /// returns the synonym of the string.
        /// </summary>
        /// <param name="hitData">hit data object.</param>
        unsafe public static string[] SynonymMethod(CHitData* hitData)
        {
            {
                // The array is sized from the native synonym count, so a count of zero gives an
                // empty array rather than null.
                int count = Peak.CPeak.GetSynonymCount(hitData);
                string[] copyString = new string[count];
                for (int i = 0; i < count; i++)
                {
                    // Each synonym is copied into a managed string, so the result stays valid
                    // after the native hit data is released.
                    string copyStr =
                        new string(Point.CStringID.GetBuffer(Peak.CPeak.GetSynonym(hitData, i)));
                    copyString.SetValue(copyStr, i);
                }
                return copyString;
            }
        }


        /// <summary>
        /// returns the structure of the string.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<StructureInfo> Structure
        {
            get { return this.m_Structure; }
        }

        /// <summary>
        /// retrieves the structure of the library search result.
        /// </summary>
        /// <param name="hitData">hit data object.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        unsafe public static List<StructureInfo>
            StructureMethod(CHitData* hitData)
        {
            // One StructureInfo is built from the single structure block of the hit, so the
            // returned list always holds exactly one entry. Every field is read at a fixed byte
            // offset from the start of that block, so the offsets must match the native layout
            // exactly. A wrong offset reads the wrong bytes and does not fail.
            List<StructureInfo> copyStructInfo = new List<StructureInfo>();
            StructureInfo m_objStructInfo = new StructureInfo();
            // The bond types are 254 single bytes at 2040, ending at byte 2293. XC starts at 2296,
            // the next 4-byte boundary after that.
            m_objStructInfo.SetBondType(
                (sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 2040);
            // The string points are 254 single bytes at 6372, ending at byte 6625. The string
            // entries start right after, at 6626.
            m_objStructInfo.SetStringPoint(
                (sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 6372);
            m_objStructInfo.SetStringValues(
                (StructureString*)((sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 6626));
            // Xl starts at offset 0. It covers 254 ints of 4 bytes each, which is 1016 bytes, so
            // it ends where Yl begins at 1016.
            m_objStructInfo.SetXl(
                (int*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)));
            // Yl spans bytes 1016 to 2031. The two int counts read further down sit right after
            // it, at 2032 and 2036.
            m_objStructInfo.SetYl(
                (int*)((sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 1016));
            m_objStructInfo.SetXC(
                (int*)((sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 2296));
            m_objStructInfo.SetYC(
                (int*)((sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 3312));
            m_objStructInfo.SetXS(
                (int*)((sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 4332));
            m_objStructInfo.SetYS(
                (int*)((sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 5348));
            // This count is read from 4328, the 4 bytes just before XS at 4332, and not from an
            // offset inside the XC or YC arrays.
            m_objStructInfo.NumberofCircles =
                *(int*)((sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 4328);
            m_objStructInfo.NumberofLinePoints =
                *(int*)((sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 2032);
            m_objStructInfo.NumberofPoints =
                *(int*)((sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 2036);
            // This count is read from 6364, ahead of the string-point bytes at 6372.
            m_objStructInfo.NumberofStrings =
                *(int*)((sbyte*)HitDataPtr.GetStructurePointer(HitDataPtr.GetStructure(hitData)) + 6364);

            copyStructInfo.Add(m_objStructInfo);
            return copyStructInfo;
        }
        #endregion Public Properties

        /// <summary>
        /// Clone object.
        /// </summary>
        /// <returns>cloned object.</returns>
        public virtual object Clone()
        {
            // This clone is shallow. The Spectrum list, the synonym array and the Structure list
            // stay shared with the original, so changing one of them through the clone also
            // changes the original.
            return (XcaliburLibrarySearchResult)this.MemberwiseClone();
        }

        #endregion Public Methods

        #region Internal static methods
        /// <summary>
        /// Converts the unmanaged object into the C# object
        /// </summary>
        /// <param name="hitData">CHitData unmanaged pointer</param>
        /// <returns>C# version of XcaliburLibraySearchResult object pointed by pointer</returns>
        unsafe internal static XcaliburLibrarySearchResult FromXcaliburLibrarySearchResult
            (CHitData* hitData)
        {
            return new XcaliburLibrarySearchResult(hitData);
        }
        #endregion Internal Static methods

        #region Private Methods
        /// <summary>
        /// Converts CAS number to string.
        /// </summary>
        /// <param name="lCASNumber">casnumber</param>
        /// <returns>Converted CAS number of type string.</returns>
        private static string ConvertCASNumberToString(int lCASNumber)
        {
            {
                string returnValue;
                // Zero and negative numbers become "NA". Values from 1 to 999 are returned without
                // dashes, because there are too few digits to split.
                if (lCASNumber > 0)
                {
                    // The invariant culture keeps the digits free of culture-specific formatting,
                    // whatever the current thread culture is.
                    CultureInfo objCultureInfo = CultureInfo.InvariantCulture;
                    if (lCASNumber > 999)
                    {
                        // A CAS number above 999 is split into three parts: everything except the
                        // last three digits, then two digits, then the final check digit. For
                        // example, 50000 gives "50-00-0" and 7732185 gives "7732-18-5".
                        string strCAS =
                            Convert.ToString(Convert.ToInt32(lCASNumber), objCultureInfo);
                        int rightIdx = (strCAS.Length - 3);
                        returnValue = Convert.ToString(strCAS.Substring(0, rightIdx), objCultureInfo) +
                                    Convert.ToString("-", objCultureInfo) + Convert.ToString(
                                        strCAS.Substring(rightIdx, 2), objCultureInfo) +
                                    Convert.ToString("-", objCultureInfo) +
                                    Convert.ToString(strCAS.Substring((strCAS.Length - 1), 1),
                                        objCultureInfo);
                    }
                    else
                    {
                        returnValue = Convert.ToString(Convert.ToInt32(lCASNumber), objCultureInfo);
                    }
                }
                else
                {
                    returnValue = "NA";
                }
                return returnValue;
            }
        }
        #endregion Private Methods
    }
    #endregion XcaliburLibrarySearchResult Class

    #region XcaliburLibrarySearchResultCollection Class
    /// <summary>
    /// XcaliburLibrarySearchResultCollection class.
    /// </summary>
    public class XcaliburLibrarySearchResultCollection : ICloneable,
        IEnumerable<XcaliburLibrarySearchResult>
    {
        #region Variable declarations
        private List<XcaliburLibrarySearchResult> m_LibSearchResult;
        #endregion Variable declarations
        #region Constructors
        unsafe private XcaliburLibrarySearchResultCollection(CPeak* peak)
        {
            m_LibSearchResult = new List<XcaliburLibrarySearchResult>();
            // Each library hit is copied into a managed object when the collection is built. The
            // count is read from the native peak on every pass.
            for (int index = 0; index < peak->GetLibraryHitCount(); index++)
            {
                XcaliburLibrarySearchResult newSearchResult =
                    XcaliburLibrarySearchResult.FromXcaliburLibrarySearchResult(peak->GetLibraryHit(index));
                this.m_LibSearchResult.Add(newSearchResult);
            }
        }
        #endregion Constructors
        #region Public Methods

        /// <summary>
        /// returns the XcaliburLibrarySearchResult object specified by index
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>
        /// returns the XcaliburLibrarySearchResult object specified by index
        /// </returns>
        [System.Runtime.CompilerServices.IndexerName("default")]
        public XcaliburLibrarySearchResult this[int index]
        {
            get { return this.m_LibSearchResult[index]; }
            set { this.m_LibSearchResult[index] = value; }
        }

        /// <summary>
        /// returns the number of items in this collection
        /// </summary>
        public int Count
        {
            get { return this.m_LibSearchResult.Count; }
        }

        /// <summary>
        /// returns the enumartor to the library search result collection.
        /// </summary>
        /// <returns>library search result enumerator</returns>
        public virtual IEnumerator<XcaliburLibrarySearchResult> GetEnumerator()
        {
            return (IEnumerator<XcaliburLibrarySearchResult>)this.m_LibSearchResult.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        /// <summary>
        /// returns the enumartor to the library search result collection.
        /// </summary>
        /// <returns>library search result enumerator</returns>
        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_LibSearchResult.GetEnumerator();
        }

        /// <summary>
        /// returns the library search result object located at the index.
        /// </summary>
        /// <param name="index">array index</param>
        /// <returns>library search result object at the array index</returns>
        public XcaliburLibrarySearchResult Item(int index)
        {
            return this.m_LibSearchResult[index];
        }

        /// <summary>
        /// Clone the library search result collection object.
        /// </summary>
        /// <returns>cloned library search result collection object.</returns>
        public virtual object Clone()
        {
            // The list is rebuilt with cloned hits, but each hit is itself cloned shallowly. This
            // is described at XcaliburLibrarySearchResult.Clone.
            XcaliburLibrarySearchResultCollection
                newLibSearchResultCollection =
                            (XcaliburLibrarySearchResultCollection)this.MemberwiseClone();
            if (this.m_LibSearchResult != null)
            {
                newLibSearchResultCollection.m_LibSearchResult =
                        new List<XcaliburLibrarySearchResult>();
                foreach (XcaliburLibrarySearchResult item in this.m_LibSearchResult)
                {
                    newLibSearchResultCollection.m_LibSearchResult.Add(
                                                            (XcaliburLibrarySearchResult)item.Clone());
                }
            }
            return newLibSearchResultCollection;
        }

        #endregion Public Methods

        #region Internal static methods
        /// <summary>
        /// Converts the unmanaged object into the C# object
        /// </summary>
        /// <param name="peak">CPeak unmanaged pointer</param>
        /// <returns>C# version of XcaliburLibrarySearchResultCollection object pointed by pointer
        /// </returns>
        unsafe internal static XcaliburLibrarySearchResultCollection
            FromXcaliburLibrarySearchResultCollection(CPeak* peak)
        {
            return new XcaliburLibrarySearchResultCollection(peak);
        }
        #endregion Internal Static methods
    }
    #endregion XcaliburLibrarySearchResultCollection Class

    #region XcaliburDetectedQualPeak Class

    /// <summary>
    /// XcaliburDetectedQualPeak class
    /// </summary>
    public class XcaliburDetectedQualPeak : XcaliburDetectedQuanPeak, ICloneable
    {
        #region Variable declaration
        private XcaliburLibrarySearchResultCollection m_LibrarySearchResults;

        #endregion Variable declaration

        #region Constructors
        unsafe private XcaliburDetectedQualPeak(CRsltFile* results, CPeak* peak)
            : base(results, peak)
        {
            // The library hits are copied from the same native peak that is passed to the base
            // class. That peak must still be valid at this point.
            this.m_LibrarySearchResults =
                XcaliburLibrarySearchResultCollection.FromXcaliburLibrarySearchResultCollection(peak);
        }
        #endregion Constructors
        #region Public Methods
        /// <summary>
        /// Returns the Library Search Results
        /// </summary>
        public XcaliburLibrarySearchResultCollection LibrarySearchResults
        {
            get { return this.m_LibrarySearchResults; }
        }

        /// <summary>
        /// Clone the detected qual peak object.
        /// </summary>
        /// <returns>the detected qual peak cloned object.</returns>
        public override object Clone()
        {
            // MemberwiseClone is a shallow copy, not a deep copy.
            // Clone the XcaliburLibrarySearchResultCollection object too, as we have
            // shallow cloned its reference. This means that the reference point on
            // both objects point to the same managed heap location, so we will need to clone the
            // individual elements.
            XcaliburDetectedQualPeak newQualPeak = (XcaliburDetectedQualPeak)this.MemberwiseClone();
            // A null result collection stays null in the clone.
            if (this.m_LibrarySearchResults != null)
            {
                newQualPeak.m_LibrarySearchResults =
                    (XcaliburLibrarySearchResultCollection)this.m_LibrarySearchResults.Clone();
            }
            return newQualPeak;
        }
        #endregion Public Methods
        #region Internal static methods
        /// <summary>
        /// Converts the unmanaged object into the C# object
        /// </summary>
        /// <param name="results">CRsltFile unmanaged pointer</param>
        /// <param name="peak">CPeak unmanaged pointer</param>
        /// <returns>C# version of class XcaliburDetectedQualPeak object pointed by pointer
        /// </returns>
        unsafe internal static XcaliburDetectedQualPeak FromXcaliburDetectedQualPeak
            (CRsltFile* results, CPeak* peak)
        {
            return new XcaliburDetectedQualPeak(results, peak);
        }
        #endregion Internal static Methods
    }
    #endregion XcaliburDetectedQualPeak Class

    #region XcaliburDetectedQualPeakCollection Class
    /// <summary>
    /// XcaliburDetectedQualPeakCollection class.
    /// </summary>
    public partial class XcaliburDetectedQualPeakCollection : ICloneable,
        IEnumerable<XcaliburDetectedQualPeak>
    {
        private List<XcaliburDetectedQualPeak> m_DetectedQualPeak;
        #region Constructors
        /// <summary>
        /// One detected qual peak per native qual peak of the results file, in native order.
        /// </summary>
        unsafe private XcaliburDetectedQualPeakCollection(CRsltFile* objResultsFile)
        {
            this.m_DetectedQualPeak = new List<XcaliburDetectedQualPeak>();
            int count = Module1.CRsltFile_GetQualPeakCount(objResultsFile);
            for (int index = 0; index < count; index++)
            {
                this.m_DetectedQualPeak.Add(XcaliburDetectedQualPeak.FromXcaliburDetectedQualPeak(
                    objResultsFile, Module1.CRsltFile_GetQualPeak(objResultsFile, index)));
            }
        }
        #endregion Constructors
        #region Public Methods
        /// <summary>
        /// returns the XcaliburDetectedQualPeak object specified by index
        /// </summary>
        /// <param name="index"></param>
        /// <returns>
        /// returns the XcaliburDetectedQualPeak object specified by index
        /// </returns>
        [System.Runtime.CompilerServices.IndexerName("default")]
        public XcaliburDetectedQualPeak this[int index]
        {
            get { return this.m_DetectedQualPeak[index]; }
            set { this.m_DetectedQualPeak[index] = value; }
        }

        /// <summary>
        /// returns the number of items in this collection
        /// </summary>
        public int Count
        {
            get { return this.m_DetectedQualPeak.Count; }
        }

        /// <summary>
        /// returns the enumartor to the detected qual peak collection.
        /// </summary>
        /// <returns>detected qual peak enumerator</returns>
        public virtual IEnumerator<XcaliburDetectedQualPeak> GetEnumerator()
        {
            return (IEnumerator<XcaliburDetectedQualPeak>)this.m_DetectedQualPeak.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        /// <summary>
        /// returns the enumartor to the detected qual peak collection.
        /// </summary>
        /// <returns>detected qual peak enumerator</returns>
        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_DetectedQualPeak.GetEnumerator();
        }

        /// <summary>
        /// returns the detected qual peak object located at the index
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>detected qual peak object at the index</returns>
        public XcaliburDetectedQualPeak Item(int index)
        {
            return this.m_DetectedQualPeak[index];
        }

        /// <summary>
        /// Clone the detected qual peak collection object.
        /// </summary>
        /// <returns>the detected qual peak collection cloned object.</returns>
        public virtual object Clone()
        {
            // Each qual peak is cloned separately, which also clones its library search results.
            XcaliburDetectedQualPeakCollection newQualPeakCollection = (XcaliburDetectedQualPeakCollection)this.MemberwiseClone();
            if (this.m_DetectedQualPeak != null)
            {
                newQualPeakCollection.m_DetectedQualPeak = new List<XcaliburDetectedQualPeak>();
                foreach (XcaliburDetectedQualPeak item in this.m_DetectedQualPeak)
                {
                    newQualPeakCollection.m_DetectedQualPeak.Add((XcaliburDetectedQualPeak)item.Clone());
                }
            }
            return newQualPeakCollection;
        }

        #endregion Public Methods

        #region Internal static methods
        /// <summary>
        /// Converts the unmanaged object into the C# object
        /// </summary>
        /// <param name="objResultsFile">CRsltFile unmanaged pointer</param>
        /// <returns>C# version of detected qual peak object pointed by pointer</returns>
        unsafe internal static XcaliburDetectedQualPeakCollection FromXcaliburDetectedQualPeakCollection
            (CRsltFile* objResultsFile)
        {
            return new XcaliburDetectedQualPeakCollection(objResultsFile);
        }
        #endregion Internal Static methods
    }
    #endregion XcaliburDetectedQualPeakCollection Class

    #region XcaliburReplicateRow Class
    /// <summary>
    /// XcaliburReplicateRow
    /// </summary>
    public partial class XcaliburReplicateRow : ICloneable
    {
        #region Variable declarations
        internal double m_Amount;
        internal double m_AreaRatio;
        internal bool m_ExcludeFromCalibration;
        internal double m_HeightRatio;
        internal string m_LevelName;
        internal string m_ResultFileName;
        #endregion Variable declarations
        #region Constructors
        unsafe private XcaliburReplicateRow(CReplicate* pReplicate, string nameOfLevel)
        {
            this.m_Amount = Module1.CReplicate_GetAmount(pReplicate);
            this.m_AreaRatio = Module1.CReplicate_GetAreaRatio(pReplicate);
            this.m_ExcludeFromCalibration = Module1.CReplicate_GetExclude(pReplicate) != 0;
            this.m_HeightRatio = Module1.CReplicate_GetHeightRatio(pReplicate);
            this.m_LevelName = nameOfLevel;
            this.m_ResultFileName = new string(Module1.CReplicate_GetResultFileName(pReplicate));
        }
        #endregion Constructors
        #region Public Methods
        /// <summary>
        /// Amount property
        /// </summary>
        public double Amount
        {
            get { return this.m_Amount; }
        }

        /// <summary>
        /// AreaRatio property
        /// </summary>
        public double AreaRatio
        {
            get { return this.m_AreaRatio; }
        }

        /// <summary>
        /// ExcludeFromCalibration property
        /// </summary>
        public bool ExcludeFromCalibration
        {
            get { return this.m_ExcludeFromCalibration; }
        }

        /// <summary>
        /// Height ratio
        /// </summary>
        public double HeightRatio
        {
            get { return this.m_HeightRatio; }
        }

        /// <summary>
        /// LevelName
        /// </summary>
        public string LevelName
        {
            get { return this.m_LevelName; }
        }

        /// <summary>
        /// Result file names
        /// </summary>
        public string ResultFileName
        {
            get { return this.m_ResultFileName; }
        }

        /// <summary>
        /// Clone the replicate row object.
        /// </summary>
        /// <returns>the replicate row cloned object.</returns>
        public virtual object Clone()
        {
            // A shallow copy is enough here, because every field is a value type or an immutable
            // string.
            return (XcaliburReplicateRow)this.MemberwiseClone();
        }
        #endregion Public Methods
        #region Internal Static methods
        /// <summary>
        /// Converts the unmanaged object into the C# object
        /// </summary>
        /// <param name="pReplicate">pointer to CReplicate component</param>
        /// <param name="nameOfLevel">name of the level</param>
        /// <returns>C# version of XcaliburReplicateRow object</returns>
        unsafe internal static XcaliburReplicateRow
            FromXcaliburReplicateRow(CReplicate* pReplicate, string nameOfLevel)
        {
            return new XcaliburReplicateRow(pReplicate, nameOfLevel);
        }
        #endregion Internal Static Methods
    }
    #endregion XcaliburReplicateRow Class
    #region XcaliburReplicateRowCollection Class
    /// <summary>
    /// XcaliburReplicateRowCollection class.
    /// </summary>
    public partial class XcaliburReplicateRowCollection : IEnumerable<XcaliburReplicateRow>,
        ICloneable
    {
        private List<XcaliburReplicateRow> m_ReplicateRows;
        #region Constructors
        /// <summary>
        /// One row per replicate of every calibration level of the component, levels and
        /// replicates in native order. Each row carries the name of its level.
        /// </summary>
        unsafe private XcaliburReplicateRowCollection(CComponentIO* objComponentIO)
        {
            this.m_ReplicateRows = new List<XcaliburReplicateRow>();
            int levelCount = Module1.CComponentIO_GetLevelCount(objComponentIO);
            for (int level = 0; level < levelCount; level++)
            {
                CLevel* pLevel = Module1.CComponentIO_GetLevel(objComponentIO, level);
                string levelName = new string(Module1.CLevel_GetName(pLevel));
                int replicateCount = Module1.CLevel_GetReplicateCount(pLevel);
                for (int index = 0; index < replicateCount; index++)
                {
                    this.m_ReplicateRows.Add(
                        XcaliburReplicateRow.FromXcaliburReplicateRow(Module1.CLevel_GetReplicate(pLevel, index), levelName));
                }
            }
        }
        #endregion Constructors
        #region Public Methods
        /// <summary>
        /// returns the XcaliburReplicateRow object specified by index
        /// </summary>
        /// <param name="index"></param>
        /// <returns>
        /// returns the XcaliburReplicateRow object specified by index
        /// </returns>
        [System.Runtime.CompilerServices.IndexerName("default")]
        public XcaliburReplicateRow this[int index]
        {
            get { return this.m_ReplicateRows[index]; }
            set { this.m_ReplicateRows[index] = value; }
        }

        /// <summary>
        /// Count Property returns the number of items in this collection
        /// </summary>
        public int Count
        {
            get { return this.m_ReplicateRows.Count; }
        }

        /// <summary>
        /// returns the enumartor to the replicate row collection.
        /// </summary>
        /// <returns>replicate row enumerator</returns>
        public virtual IEnumerator<XcaliburReplicateRow> GetEnumerator()
        {
            return (IEnumerator<XcaliburReplicateRow>)this.m_ReplicateRows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.IEnumerable_GetEnumerator();
        }

        /// <summary>
        /// returns the enumartor to the replicate row collection.
        /// </summary>
        /// <returns>replicate row enumerator</returns>
        public virtual IEnumerator IEnumerable_GetEnumerator()
        {
            return this.m_ReplicateRows.GetEnumerator();
        }

        /// <summary>
        /// returns the replcate row object located at the index.
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>replcate row object at the index</returns>
        public XcaliburReplicateRow Item(int index)
        {
            return this.m_ReplicateRows[index];
        }

        /// <summary>
        /// Clone the replicate row collection object.
        /// </summary>
        /// <returns>the replicate row collection cloned object.</returns>
        public virtual object Clone()
        {
            // A null row list stays null in the clone. Otherwise every row is copied into a new
            // list.
            XcaliburReplicateRowCollection newReplicateRowCollection =
                    (XcaliburReplicateRowCollection)this.MemberwiseClone();
            if (this.m_ReplicateRows != null)
            {
                newReplicateRowCollection.m_ReplicateRows = new List<XcaliburReplicateRow>();
                foreach (XcaliburReplicateRow item in this.m_ReplicateRows)
                {
                    newReplicateRowCollection.m_ReplicateRows.Add((XcaliburReplicateRow)item.Clone());
                }
            }
            return newReplicateRowCollection;
        }
        #endregion Public Methods
        #region Internal Static methods
        /// <summary>
        /// Converts the unmanaged object into the C# object
        /// </summary>
        /// <param name="objComponentIO">CComponentIO unmanaged pointer</param>
        /// <returns>C# version of XcaliburReplicateRowCollection object</returns>
        unsafe internal static XcaliburReplicateRowCollection FromXcaliburReplicateRowCollection
            (CComponentIO* objComponentIO)
        {
            return new XcaliburReplicateRowCollection(objComponentIO);
        }
        #endregion Internal Static methods
    }
    #endregion XcaliburReplicateRowCollection Class

    #region XcaliburCalibrationCurveData Class

    /// <summary>
    /// XcaliburCalibrationCurveData Class.
    /// </summary>
    public class XcaliburCalibrationCurveData : ICloneable
    {
        #region Variable declarations
        internal XcaliburReplicateRowCollection m_ReplicateRows;
        #endregion Variable declarations
        #region Constructors
        unsafe private XcaliburCalibrationCurveData(CComponentIO* objectComponentIO)
        {
            // The replicate rows are copied from the native component when the object is built, so
            // they do not change if the native data changes later.
            this.m_ReplicateRows =
                XcaliburReplicateRowCollection.FromXcaliburReplicateRowCollection(objectComponentIO);
        }
        #endregion Constructors
        #region Public Methods

        /// <summary>
        /// Replicate row property
        /// </summary>
        public XcaliburReplicateRowCollection ReplicateRows
        {
            get { return this.m_ReplicateRows; }
        }

        /// <summary>
        /// Clone the callibration curve object.
        /// </summary>
        /// <returns>the calibration curve cloned object.</returns>
        public virtual object Clone()
        {
            // The row collection is cloned so that replacing a row in the clone leaves the
            // original untouched.
            XcaliburCalibrationCurveData newCalibrationCurveData =
                    (XcaliburCalibrationCurveData)this.MemberwiseClone();
            if (this.m_ReplicateRows != null)
            {
                newCalibrationCurveData.m_ReplicateRows =
                    (XcaliburReplicateRowCollection)m_ReplicateRows.Clone();
            }
            return newCalibrationCurveData;
        }
        #endregion Public Methods
        #region Internal static methods
        /// <summary>
        /// Converts the unmanaged object into the C# object
        /// </summary>
        /// <param name="objComponentIO">CComponentIO unmanaged pointer</param>
        /// <returns>C# version of XcaliburCalibrationCurveData object pointed by pointer</returns>
        unsafe internal static XcaliburCalibrationCurveData FromXcaliburCalibrationCurveData
            (CComponentIO* objComponentIO)
        {
            return new XcaliburCalibrationCurveData(objComponentIO);
        }
        #endregion Internal static members
    }
    #endregion XcaliburCalibrationCurveData Class
}
#pragma warning restore 1591
