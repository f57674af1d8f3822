using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// CComponentIO implementation does not seem to support the ISensitiveResourceNotification interface.
// Marking with this attribute tell Validation that developer verified this code is robust enough.
[assembly:System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2156:AptcaTypesShouldNotExtendCriticalTypes")]

namespace ThermoFisher.Foundation.IO
{
  /// <summary>
  /// Defines Replicate.
  /// </summary>
  public partial class XcaliburReplicate : ICloneable
  {
    #region unmanaged code data.
    internal double m_CalibrationAmount;
    /// <summary>
    /// Stored boxed as ValueType. Callers must cast it to the concrete struct, and MemberwiseClone
    /// copies only the reference to the boxed value.
    /// </summary>
    internal ValueType m_DateTime;
    internal bool m_Exclude;
    internal string m_Id;
    internal string m_LevelName;
    internal string m_LogOn;
    internal string m_RawFileName;
    #endregion

    /// <summary>
    /// Copies the native replicate. The date is stored as a boxed DateTime.
    /// </summary>
    private unsafe XcaliburReplicate(CReplicateTable* pReplicate)
    {
      m_CalibrationAmount = Module1.CReplicateTable_GetAmount(pReplicate);
      m_DateTime = DateTime.FromOADate(Module1.CReplicateTable_GetDateTime(pReplicate));
      m_Exclude = Module1.CReplicateTable_GetExclude(pReplicate) != 0;
      m_Id = new string(Module1.CReplicateTable_GetId(pReplicate));
      m_LevelName = new string(Module1.CReplicateTable_GetLevelName(pReplicate));
      m_LogOn = new string(Module1.CReplicateTable_GetLogOn(pReplicate));
      m_RawFileName = new string(Module1.CReplicateTable_GetRawFileName(pReplicate));
    }

    /// <summary>
    /// Get the calibration amount associated with the replicate.
    /// </summary>
    public double CalibrationAmount
    {
      get { return m_CalibrationAmount; }
    }

    /// <summary>
    /// Get the logged date and time of the replicate.
    /// </summary>
    public ValueType Datetime
    {
      get { return m_DateTime; }
    }

    /// <summary>
    /// Get the boolean flag indicating whether the replicate was set to be excluded from the calibration.
    /// </summary>
    public bool Exclude
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_Exclude; }
    }

    /// <summary>
    /// Get the sample ID of the replicate.
    /// <remarks>Up to 40 bytes large written as a NULL terminated string.</remarks>
    /// </summary>
    public string Id
    {
      get { return m_Id; }
    }

    /// <summary>
    /// Get the level name associated with the replicate.
    /// <remarks>Up to 20 bytes large written as a NULL terminated string.< /remarks>
    ///</summary>
    public string LevelName
    {
      get { return m_LevelName; }
    }

    /// <summary>
    /// Get the logon name of the user who created the calibration replicate.
    /// <remarks>Up to 40 bytes large written as a NULL terminated string.< /remarks>
    /// </summary>
    public string LogOn
    {
      get { return m_LogOn; }
    }

    /// <summary>
    /// Get the raw file name.
    /// <remarks>Up to 260 bytes large written as a NULL terminated string.< /remarks>
    ///</summary>
    public string RawFileName
    {
      get { return m_RawFileName; }
    }

    #region ICloneable Members

    public virtual object Clone()
    {
      // Strings are immutable and the boxed date is never changed through this class, so a shallow
      // copy cannot be changed through the source.
      return (XcaliburReplicate)this.MemberwiseClone();
    }

    #endregion

    /// <summary>
    /// pReplicate must be a valid native replicate table pointer.
    /// </summary>
    internal static unsafe XcaliburReplicate FromXcaliburReplicate(CReplicateTable* pReplicate)
    {
      return new XcaliburReplicate(pReplicate);
    }
  }
}
