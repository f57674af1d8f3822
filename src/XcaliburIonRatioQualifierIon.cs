using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// CComponentIO implementation does not seem to support the ISensitiveResourceNotification interface.
// Marking with this attribute tell Validation that developer verified this code is robust enough.
[assembly:System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2156:AptcaTypesShouldNotExtendCriticalTypes")]

namespace ThermoFisher.Foundation.IO
{
  /// <summary>
  /// Defines Ion Ratio Qualifier Ion.
  /// </summary>
  public class XcaliburIonRatioQualifierIon : ICloneable
  {
    internal double m_AbsoluteWindow;
    internal bool m_PassedIonCoelutionTest;
    internal bool m_PassedIonRatioTest;
    internal bool m_PeakFound;
    internal double m_TargetRatioPercent;

    /// <summary>
    /// Xcalibur qualifier ion constructor.
    /// </summary>
    /// <param name="pIon">pointer to a CQualifierIon structure.</param>
    private unsafe XcaliburIonRatioQualifierIon(CQualifierIon* pIon)
    {
      m_AbsoluteWindow = Module1.CQualifierIon_GetAbsoluteWindow(pIon);
      m_PassedIonCoelutionTest = Module1.CQualifierIon_GetPassedCoelution(pIon);
      m_PassedIonRatioTest = Module1.CQualifierIon_GetPassedRatio(pIon);
      m_PeakFound = Module1.CQualifierIon_GetPeakFound(pIon);
      m_TargetRatioPercent = Module1.CQualifierIon_GetTargetRatioPercent(pIon);
    }

    /// <summary>
    /// Get the absolute ion ratio window.
    /// </summary>
    public double AbsoluteWindow
    {
      get { return m_AbsoluteWindow; }
    }

    /// <summary>
    /// Did the qualifier ion pass the ion coelution test?
    /// </summary>
    public bool PassedIonCoelutionTest
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_PassedIonCoelutionTest; }
    }

    /// <summary>
    /// Did the qualifier ion pass the ion ratio test?
    /// </summary>
    public bool PassedIonRatioTest
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_PassedIonRatioTest; }
    }

    /// <summary>
    /// Was a peak found that matched the range of this qualifier ion?
    /// </summary>
    public bool PeakFound
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_PeakFound; }
    }

    /// <summary>
    /// Get the target ion ratio as a percent.
    /// </summary>
    public double TargetRatioPercent
    {
      get { return m_TargetRatioPercent; }
    }

    #region ICloneable Members

    public virtual object Clone()
    {
      // A shallow copy is a full copy here because every field is a value type.
      return (XcaliburIonRatioQualifierIon)this.MemberwiseClone();
    }

    #endregion

    /// <summary>
    /// pIon must be a valid non-null pointer. The constructor reads it directly without a check.
    /// </summary>
    internal static unsafe XcaliburIonRatioQualifierIon FromXcaliburIonRatioQualifierIon(CQualifierIon* pIon)
    {
      return new XcaliburIonRatioQualifierIon(pIon);
    }
  }
}
