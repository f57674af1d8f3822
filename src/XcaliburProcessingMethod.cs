using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

// CComponentIO implementation does not seem to support the ISensitiveResourceNotification interface.
// Marking with this attribute tell Validation that developer verified this code is robust enough.
[assembly:System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2156:AptcaTypesShouldNotExtendCriticalTypes")]

namespace ThermoFisher.Foundation.IO
{
  /// <summary>
  /// Represents a loaded Xcalibur processing method.
  /// </summary>
  public partial class XcaliburProcessingMethod : ICloneable, IDisposable
  {
    private static Resources ResLoader;

#region Passthroughs from base classes.
    /// <summary>
    /// Delete an Xcalibur processing method.
    /// </summary>
    private unsafe void DeleteProcessingMethod()
    {
      // Releases the native method object and clears both native pointers, so a second call finds
      // m_ProcFile null and does nothing. This sequence also appears in ReleaseProcessingMethod,
      // CloseProcessingMethod and Dispose; keep all four the same.
      if (m_ProcFile != null) {
        // Module1.CProcMethod_Destroy runs before Module1.delete. Keep that order: the pointer must not be used
        // after delete.
        Module1.CProcMethod_Destroy(m_ProcFile);
        Module1.delete(m_ProcFile);
        m_ProcFile = null;
        // component is only cleared here, never deleted. Its lifetime is tied to m_ProcFile, so it
        // must not be used once m_ProcFile is null.
        component = null;
      }
    }

    /// <summary>
    /// The unsafe method that does all of the work for Dispose.
    /// </summary>
    private unsafe void ReleaseProcessingMethod()
    {
      // Called from the finalizer path of Dispose(false). The null check makes a release after an
      // explicit Dispose do nothing.
      if (m_ProcFile != null) {
        Module1.CProcMethod_Destroy(m_ProcFile);
        Module1.delete(m_ProcFile);
        m_ProcFile = null;
        component = null;
      }
    }
    
    /// <summary>
    /// Closes an Xcalibur processing method.
    /// </summary>
    protected unsafe void CloseProcessingMethod()
    {
      // Subclasses can call this to close the method early. A later Dispose then finds m_ProcFile
      // null and skips the native calls.
      if (m_ProcFile != null) {
        Module1.CProcMethod_Destroy(m_ProcFile);
        Module1.delete(m_ProcFile);
        m_ProcFile = null;
        component = null;
      }
    }
#endregion

#region Unmanaged code data.
    internal double m_BaseNoiseLimit;
    internal double m_BaseNoiseRejectionFactor;
    internal double m_SearchWindow;

    internal XcaliburToleranceUnit m_MassToleranceUnits;
    internal XcaliburVoidTimeType m_VoidTimeType;

    internal string m_FileName;

    /// <summary>
    /// Native object owned by this instance and released only through the CProcMethod_Destroy/delete sequence. A
    /// clone does not take this pointer.
    /// </summary>
    unsafe private CProcMethod*	m_ProcFile;   // CProcFile

    internal bool m_MassInclRefAndExceptionPeaks;
    internal int m_MassPrecision;
    internal double m_MassToleranceWindow;
    internal int m_MinScansInBaseline;
    internal bool m_IsNewFile;
    internal int m_ScansInBackground;
    internal double m_VoidTimeValue;
    internal bool m_ReadOnly;

    internal XcaliburHeader m_Header;
    internal XcaliburProgramCollection m_Programs;
    internal XcaliburSummaryReportCollection m_SummaryReports;
    internal XcaliburSampleReportCollection m_SampleReports;
    internal XcaliburQuan m_Quan;
    internal XcaliburQual m_Qual;

    /// <summary>
    /// Native pointer cleared together with m_ProcFile and never deleted on its own.
    /// </summary>
    unsafe private CComponentIO* component;
#endregion

    /// <summary>
    /// Opens the native processing method, which this object then owns. A read-only open of a
    /// missing file throws FileNotFoundException; a file the native side cannot open throws
    /// IOException.
    /// </summary>
    unsafe private XcaliburProcessingMethod(String fileName, bool readOnly)
    {
      bool exists = System.IO.File.Exists(fileName);
      if (readOnly && !exists)
      {
        throw new System.IO.FileNotFoundException("The processing method does not exist.", fileName);
      }
      fixed (char* pFileName = fileName)
      {
        m_ProcFile = Module1.CProcMethod_Open(pFileName, readOnly ? 1 : 0);
      }
      if (m_ProcFile == null)
      {
        throw new System.IO.IOException("The processing method could not be opened: " + fileName);
      }
      m_FileName = fileName;
      m_ReadOnly = readOnly;
      m_IsNewFile = !exists;
      ReadProcessingMethod(m_ProcFile);
    }

    /// <summary>
    /// Wraps a processing method owned by someone else (the method embedded in a results file).
    /// m_ProcFile stays null, so neither Dispose nor the finalizer frees the native method.
    /// </summary>
    unsafe internal XcaliburProcessingMethod(CProcMethod* pProcMethod)
    {
      m_ReadOnly = true;
      ReadProcessingMethod(pProcMethod);
    }

    /// <summary>
    /// Copies the settings, header, programs, reports, Quan and Qual parts of the native method.
    /// </summary>
    unsafe private void ReadProcessingMethod(CProcMethod* pProcMethod)
    {
      m_BaseNoiseLimit = Module1.CProcMethod_GetBaseNoiseLimit(pProcMethod);
      m_SearchWindow = Module1.CProcMethod_GetSearchWindow(pProcMethod);
      m_BaseNoiseRejectionFactor = Module1.CProcMethod_GetBaseNoiseRejectionFactor(pProcMethod);
      m_MassInclRefAndExceptionPeaks = Module1.CProcMethod_GetMassInclRefAndExceptionPeaks(pProcMethod) != 0;
      m_MassPrecision = Module1.CProcMethod_GetMassPrecision(pProcMethod);
      m_MassToleranceUnits = (XcaliburToleranceUnit)Module1.CProcMethod_GetMassToleranceUnits(pProcMethod);
      m_MassToleranceWindow = Module1.CProcMethod_GetMassToleranceWindow(pProcMethod);
      m_MinScansInBaseline = Module1.CProcMethod_GetMinScansInBaseline(pProcMethod);
      m_ScansInBackground = Module1.CProcMethod_GetScansInBackground(pProcMethod);
      m_VoidTimeValue = Module1.CProcMethod_GetVoidTimeValue(pProcMethod);
      m_VoidTimeType = (XcaliburVoidTimeType)Module1.CProcMethod_GetVoidTimeType(pProcMethod);
      m_Header = XcaliburHeader.FromXcaliburHeader(Module1.CProcMethod_GetHeader(pProcMethod));
      m_Programs = XcaliburProgramCollection.FromXcaliburProgramCollection(pProcMethod);
      m_SummaryReports = XcaliburSummaryReportCollection.FromXcaliburSummaryReportCollection(pProcMethod);
      m_SampleReports = XcaliburSampleReportCollection.FromXcaliburSampleReportCollection(pProcMethod);
      m_Quan = XcaliburQuan.FromXcaliburQuan(pProcMethod);
      m_Qual = XcaliburQual.FromXcaliburQual(pProcMethod);
    }

    public static XcaliburProcessingMethod FromFile(String fileName)
    {
      // The second argument is always true for objects created from a file path.
      return new XcaliburProcessingMethod(fileName, true);
    }

    public virtual unsafe object Clone()
    {
      // The clone is a managed copy: it does not take the native pointers m_ProcFile and
      // component, so only the source deletes the native object.
      XcaliburProcessingMethod method = (XcaliburProcessingMethod)this.MemberwiseClone();
      method.m_ProcFile = null;
      method.component = null;
      // Each managed child is deep-cloned only when present, so a null child stays null in the
      // copy.
      if (this.m_Header != null)
      {
        method.m_Header = (XcaliburHeader)this.m_Header.Clone();
      }
      if (this.m_Programs != null)
      {
        method.m_Programs = (XcaliburProgramCollection)this.m_Programs.Clone();
      }
      if (this.m_SummaryReports != null)
      {
        method.m_SummaryReports = (XcaliburSummaryReportCollection)this.m_SummaryReports.Clone();
      }
      if (this.m_SampleReports != null)
      {
        method.m_SampleReports = (XcaliburSampleReportCollection)this.m_SampleReports.Clone();
      }
      if (this.m_Quan != null)
      {
        method.m_Quan = (XcaliburQuan)this.m_Quan.Clone();
      }
      if (this.m_Qual != null)
      {
        method.m_Qual = (XcaliburQual)this.m_Qual.Clone();
      }
      return method;
    }

#region Managed code data.
    /// <summary>
    /// Baseline noise tolerance.
    /// </summary>
    public double BaselineNoiseTolerance
    {
      get
      {
	return m_BaseNoiseLimit;
      }
    }
        
    /// <summary>
    /// Baseline noise window
    /// </summary>
    public double	BaselineNoiseWindow
    {
      get
      {
	return m_SearchWindow;
      }
    }
        
    /// <summary>
    /// Base noise rejection factor.
    /// </summary>
    public double BaseNoiseRejectionFactor
    {
      get
      {
	return m_BaseNoiseRejectionFactor;
      }
    }
        
    /// <summary>
    /// Gets the fully qualified path of the processing method.
    /// </summary>
    public string FileName
    {
      get
      {
	return m_FileName;
      }
    }
    
    /// <summary>
    /// Whether reference and exception peaks are included for Qual reports
    /// </summary>
    public bool MassInclRefAndExceptionPeaks
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get
      {
	return m_MassInclRefAndExceptionPeaks;
      }
    }
        
    /// <summary>
    /// Mass precision for Qual reports
    /// </summary>
    public int MassPrecision
    {
      get
      {
	return m_MassPrecision;
      }
    }
    
        

    /// <summary>
    /// Specifies how the MassToleranceWindow property will be interpreted.
    /// </summary>
    public XcaliburToleranceUnit MassToleranceUnits
    {
      get
      {
	return m_MassToleranceUnits;
      }
    }
    
    /// <summary>
    /// Mass window in above units
    /// </summary>
    public double MassToleranceWindow
    {
      get
      {
	return m_MassToleranceWindow;
      }
    }
        
    /// <summary>
    /// Number of scans in baseline
    /// </summary>
    public int MinScansInBaseline
    {
      get
      {
	return m_MinScansInBaseline;
      }
    }
    
    /// <summary>
    /// Is NewFile
    /// </summary>
    public bool NewFile
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get
      {
	return m_IsNewFile;
      }
    }
    
    /// <summary>
    /// Number of scans to average for background subtraction
    /// </summary>
    public int ScansInBackground
    {
      get
      {
	return m_ScansInBackground;
      }
    }

    /// <summary>
    /// Gets the value of the processing method's void time parameter.
    /// </summary>
    /// <value>A <see cref="System.Double"/> value indicating the void time.</value>
    public double VoidTimeValue 
    {
      get 
      { 
	return m_VoidTimeValue;
      }
    }
    
    /// <summary>
    /// Gets the type of entry that the processing method's void time parameter is.
    /// </summary>
    /// <value>A <see cref="XcaliburVoidTimeType"/> that represents the void time type.</value>
    public XcaliburVoidTimeType VoidTimeType
    {
      get 
      { 
	return m_VoidTimeType;
      }
    }
    
    
    /// <summary>
    /// Header information for the Xcalibur processing method.
    /// </summary>
    /// <value>An <see cref="XcaliburHeader"/> object, which contains processing method header
    /// information.</value>
    public XcaliburHeader Header
    {
      get 
      { 
	return m_Header;
      }
    }
    
    /// <summary>
    /// Gets a collection of program objects.
    /// </summary>
    /// <value>An <see cref="XcaliburProgramCollection"/> object, which contains all the
    /// <see cref="XcaliburProgram"/> objects of the Xcalibur processing method.</value>
    public XcaliburProgramCollection Programs
    {
      get
      {
	return m_Programs;
      }
    }

    /// <summary>
    /// A collection of summary report objects.
    /// </summary>
    /// <value>An <see cref="XcaliburSummaryReportCollection"/> object, which contains all the
    /// <see cref="XcaliburSummaryReport"/> objects of the Xcalibur processing method.</value>
    public XcaliburSummaryReportCollection SummaryReports
    {
      get
      {
	return m_SummaryReports;
      }
    }
    

    /// <summary>
    /// A collection of Sample Report objects.
    /// </summary>
    /// <value>An <see cref="XcaliburSampleReportCollection"/> object, which contains all the
    /// <see cref="XcaliburSampleReport"/> objects of the Xcalibur processing method.</value>
    public XcaliburSampleReportCollection SampleReports
    {
      get 
      { 
	return m_SampleReports;
      }
    }

    /// <summary>
    /// Gets the Qual processing information for the Xcalibur processing method.
    /// </summary>
    /// <value>An <see cref="XcaliburQual"/> object, which defines the Qual parameters.</value>
    public XcaliburQual Qual
    {
      get
      {
	return m_Qual;
      }
    }

    /// <summary>
    /// Gets the Quan processing information for the Xcalibur processing method.
    /// </summary>
    /// <value>An <see cref="XcaliburQuan"/> object, which defines the Quan parameters.</value>
    public XcaliburQuan Quan
    {
      get
      {
	return m_Quan;
      }
    }
#endregion

    /// <summary>
    /// Lets the method catch corrupted-state exceptions raised by the native release calls.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
      // Both branches release the same native object. Managed children are not disposed on either
      // path.
      if (bDisposing)
      {
	if (m_ProcFile != null)
	{
	  Module1.CProcMethod_Destroy(m_ProcFile);
	  Module1.delete(m_ProcFile);
	  m_ProcFile = null;
	  component = null;
	}
      }
      else
      {
	this.ReleaseProcessingMethod();
      }
    }

    /// <summary>
    /// Releases resources.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      // Once native memory is freed, the finalizer must not run Dispose(false) again.
      System.GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Safety net for callers that never call Dispose. The native object is freed on the finalizer
    /// thread.
    /// </summary>
    ~XcaliburProcessingMethod()
    {
      this.Dispose(false);
    }
  }
}
