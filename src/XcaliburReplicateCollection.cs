using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

// CComponentIO implementation does not seem to support the ISensitiveResourceNotification interface.
// Marking with this attribute tell Validation that developer verified this code is robust enough.
[assembly:System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2156:AptcaTypesShouldNotExtendCriticalTypes")]

namespace ThermoFisher.Foundation.IO
{
  /// <summary>
  /// Defines Replicates.
  /// </summary>
  public class XcaliburReplicateCollection : IEnumerable<XcaliburReplicate>, ICloneable
  {
    private List<XcaliburReplicate> m_Replicate;

    /// <summary>
    /// Copies every native replicate into a managed list, so the collection does not depend on the
    /// native calibration data afterwards.
    /// </summary>
    private unsafe XcaliburReplicateCollection (CCalibrationData* objectCalibrationData)
    {
      m_Replicate = new List<XcaliburReplicate>();

      // Module1.CCalibrationData_GetReplicateCount is called again on every pass, so the count is
      // re-read each time. A count of zero or less gives an empty collection.
      for (int i = 0; i < Module1.CCalibrationData_GetReplicateCount(objectCalibrationData); i++)
      {
        XcaliburReplicate currentReplicate = XcaliburReplicate.FromXcaliburReplicate(Module1.CCalibrationData_GetReplicate(objectCalibrationData, i));
        // Insert at i appends, because items arrive in order 0..n-1. The collection is 0-based,
        // unlike the 1-based getters on XcaliburDetectedQuanPeak.
        this.m_Replicate.Insert(i, currentReplicate);
      }
    }

    [IndexerName("Replicate")]
    public XcaliburReplicate this[int index]
    {
      get
      { 
        return m_Replicate[index]; 
      }
      // Lets callers replace an entry, including with null. Enumeration and Clone then see that
      // replacement, and Clone would throw on a null entry.
      set
      { 
        m_Replicate[index] = value; 
      }
    }

    /// <summary>
    /// Get the number of replicates in the collection.
    /// </summary>
    public int Count
    {
      get 
      { 
        return m_Replicate.Count; 
      }
    }

    #region IEnumerable<XcaliburReplicate> Members

    public virtual IEnumerator<XcaliburReplicate> GetEnumerator()
    {
      return m_Replicate.GetEnumerator();
    }

    public virtual IEnumerator IEnumerable_GetEnumerator()
    {
      return m_Replicate.GetEnumerator();
    }

    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.IEnumerable_GetEnumerator();
    }
    #endregion

    /// <summary>
    /// Retrieve a calibration replicate from the collection.
    /// </summary>
    /// <param name="index">index into the collection of calibration replicates.</param>
    public XcaliburReplicate Item(int index)
    {
      // Same 0-based lookup as the indexer. It throws ArgumentOutOfRangeException outside
      // 0..Count-1.
      return m_Replicate[index];
    }

    #region ICloneable Members

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SuppressMessage("Microsoft.Design", "CA1306:SetLocaleForDataTypes", MessageId = "Clone")]
    public virtual object Clone()
    {
      XcaliburReplicateCollection collection = (XcaliburReplicateCollection)this.MemberwiseClone();
      if (this.m_Replicate != null)
      {
        // Rebuilds the list and clones each replicate, so replacing an entry in the copy leaves
        // the source alone.
        collection.m_Replicate = new List<XcaliburReplicate>();
        foreach (XcaliburReplicate currentReplicate in this.m_Replicate)
        {
          collection.m_Replicate.Add((XcaliburReplicate)currentReplicate.Clone());
        }
      }
      return collection;
    }

    #endregion

    internal static unsafe XcaliburReplicateCollection FromXcaliburReplicateCollection(CCalibrationData* objCalibrationData)
    {
      return new XcaliburReplicateCollection(objCalibrationData);
    }
  }
}
