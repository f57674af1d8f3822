using System;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

// CComponentIO implementation does not seem to support the ISensitiveResourceNotification interface.
// Marking with this attribute tell Validation that developer verified this code is robust enough.
[assembly:System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2156:AptcaTypesShouldNotExtendCriticalTypes")]

namespace ThermoFisher.Foundation.IO
{
  /// <summary>
  /// Defines a peak candidate for a selected component and sample.
  /// </summary>
  public class XcaliburFindCandidate : ICloneable
  {
    internal double m_Area;
    internal double m_EndRT;
    internal double m_ForwardFit;
    internal double m_FoundRT;
    internal double m_Height;
    internal double m_Match;
    internal double m_ReverseFit;
    internal double m_StartRT;

    /// <summary>
    /// Xcalibur find candidate constructor.
    /// </summary>
    /// <param name="pCandidate">pointer to a CFindCandidate structure.</param>
    private unsafe XcaliburFindCandidate(CFindCandidate* pCandidate)
    {
      m_Area = Module1.CFindCandidate_GetArea(pCandidate);
      m_EndRT = Module1.CFindCandidate_GetEndRT(pCandidate);
      m_ForwardFit = Module1.CFindCandidate_GetForwardFit(pCandidate);
      m_FoundRT = Module1.CFindCandidate_GetFoundRT(pCandidate);
      m_Height = Module1.CFindCandidate_GetHeight(pCandidate);
      m_Match = Module1.CFindCandidate_GetMatch(pCandidate);
      m_ReverseFit = Module1.CFindCandidate_GetReverseFit(pCandidate);
      m_StartRT = Module1.CFindCandidate_GetStartRT(pCandidate);
    }

    /// <summary>
    /// Get the area of this peak candidate.
    /// </summary>
    public double Area
    {
      get { return m_Area; }     
    }

    /// <summary>
    /// Get the endpoint of this peak candidate.
    /// </summary>
    public double EndRT
    {
      get { return m_EndRT; }     
    }

    /// <summary>
    /// Get the forward fit of this peak candidate.
    /// </summary>
    public double ForwardFit
    {
      get { return m_ForwardFit; }     
    }

    /// <summary>
    /// Gets the normalized retention time where the maximum height of the peak is found.
    /// </summary>
    public double FoundRT
    {
      get { return m_FoundRT; }     
    }

    /// <summary>
    /// Gets the height of this peak candidate.
    /// </summary>
    public double Height
    {
      get { return m_Height; }     
    }

    /// <summary>
    /// Gets the match of this peak candidate.
    /// </summary>
    public double Match
    {
      get { return m_Match; }     
    }

    /// <summary>
    /// Gets the reverse fit of this peak candidate.
    /// </summary>
    public double ReverseFit
    {
      get { return m_ReverseFit; }     
    }

    /// <summary>
    /// Gets the start point of this peak candidate.
    /// </summary>
    public double StartRT
    {
      get { return m_StartRT; }     
    }

    #region ICloneable Members

    public virtual object Clone()
    {
      // Every field is a double, so MemberwiseClone gives an independent copy.
      return (XcaliburFindCandidate)this.MemberwiseClone();
    }

    #endregion

    /// <summary>
    /// pCandidate must be a valid non-null pointer, since the constructor dereferences it right
    /// away.
    /// </summary>
    internal static unsafe XcaliburFindCandidate FromXcaliburFindCandidate(CFindCandidate* pCandidate)
    {
      return new XcaliburFindCandidate(pCandidate);
    }
  }
}
