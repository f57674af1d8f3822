using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

// CComponentIO implementation does not seem to support the ISensitiveResourceNotification interface.
// Marking with this attribute tell Validation that developer verified this code is robust enough.
[assembly:System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2156:AptcaTypesShouldNotExtendCriticalTypes")]

namespace ThermoFisher.Foundation.IO
{
  /// <summary>
  /// Defines Target Ion Ratio.
  /// </summary>
  public partial class XcaliburTargetIonRatio : ICloneable
  {
    internal double m_Amount;
    internal double[] m_Amounts;
    internal int m_AmountCount;
    internal ValueType m_DateTime;
    internal string m_Id;
    internal string m_LogOn;
    internal string m_RawFileName;
    /// <summary>
    /// Valid indexes for the Amount indexer are 1 to 5, inclusive.
    /// </summary>
    private static int MAX_ION_RATIO_AMOUNTS = 5;

    /// <summary>
    /// Copies the native ion ratio table. The date is stored as a boxed DateTime.
    /// </summary>
    private unsafe XcaliburTargetIonRatio(CIonRatioTable* pIonRatio)
    {
      m_AmountCount = Module1.CIonRatioTable_GetAmountCount(pIonRatio);
      m_DateTime = DateTime.FromOADate(Module1.CIonRatioTable_GetDateTime(pIonRatio));
      m_Id = new string(Module1.CIonRatioTable_GetId(pIonRatio));
      m_LogOn = new string(Module1.CIonRatioTable_GetLogOn(pIonRatio));
      m_RawFileName = new string(Module1.CIonRatioTable_GetRawFileName(pIonRatio));
      m_Amounts = new double[MAX_ION_RATIO_AMOUNTS];
      for (int i = 1; i <= MAX_ION_RATIO_AMOUNTS; i++)
      {
        m_Amounts[i - 1] = Module1.CIonRatioTable_GetAmount(pIonRatio, i);
      }
    }

    /// <summary>
    /// Get the ion ratio amount of the specified index.
    /// </summary>
    [IndexerName("Amount")]
    public unsafe double this[int index]
    {
      get
      {
        // Any index outside 1..5 returns the last value stored in m_Amount, which starts at 0.
        if (index > 0 && index <= MAX_ION_RATIO_AMOUNTS)
        {
          // The result is cached in m_Amount, so a later out-of-range read returns this value.
          this.m_Amount = this.m_Amounts[index - 1];
        }
        return this.m_Amount;
      }
    }

    /// <summary>
    /// Get how many ion ratio amounts that are valid for this replicate.
    /// </summary>
    public int AmountCount
    {
      get { return m_AmountCount; }
    }

    /// <summary>
    /// Get the logged date and time of the ion ratio table.
    /// </summary>
    public ValueType Datetime
    {
      get { return m_DateTime; }
    }

    /// <summary>
    /// Get the sample ID of the ion ratio table.
    /// <remarks>Up to 40 bytes large written as a NULL terminated string.</remarks>
    /// </summary>
    public string Id
    {
      get { return m_Id; }
    }

    /// <summary>
    /// Get the logon name of the user who created the ion ratio table.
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
      return (XcaliburTargetIonRatio)this.MemberwiseClone();
    }

    #endregion

    internal static unsafe XcaliburTargetIonRatio FromXcaliburTargetIonRatio(CIonRatioTable* pIonRatio)
    {
      return new XcaliburTargetIonRatio(pIonRatio);
    }
  }
}
