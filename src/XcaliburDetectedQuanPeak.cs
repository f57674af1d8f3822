using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// CComponentIO implementation does not seem to support the ISensitiveResourceNotification interface.
// Marking with this attribute tell Validation that developer verified this code is robust enough.
[assembly:System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2156:AptcaTypesShouldNotExtendCriticalTypes")]

namespace ThermoFisher.Foundation.IO
{
  /// <summary>
  /// Defines a detected quantitative result peak for a selected component and sample.
  /// </summary>
  public partial class XcaliburDetectedQuanPeak : ICloneable
  {
    #region unmanaged code data.
    internal double m_AmountHigh;
    internal double m_AmountLow;
    internal double m_ApexBase;
    internal double m_ApexHeight;
    internal double m_ApexRT;
    internal double m_Area;
    internal double m_BasePeak;
    internal double m_CalcAmount;
    internal int m_CalibrationFlags;
    internal bool m_CalibrationFlagsCarryOverLimitSet;
    internal bool m_CalibrationFlagsDetectionLimitSet;
    internal bool m_CalibrationFlagsLinearityLimitSet;
    internal bool m_CalibrationFlagsQuantitationLimitSet;
    internal bool m_CalibrationFlagsRSquaredSet;
    internal int m_ChargeState;
    internal string m_ComponentName;
    internal double m_ConfidenceLevel;

    internal int m_DataFlags;
    internal bool m_DataFlagsAreaThresholdSet;
    internal bool m_DataFlagsHeightThresholdSet;

    internal double m_ExpectedRT;
    internal double m_Fit;
    internal double m_ForwardFit;
    internal double m_GenericRT;
    internal bool m_IsAcceptanceOk;
    internal bool m_IsCalcAmount;
    internal bool m_IsPeakValid;
    internal bool m_IsQCFailed;
    internal bool m_IsResponseHigh;
    internal bool m_IsResponseLow;
    internal bool m_IsResponseOK;
    internal bool m_IsRTRefOk;
    internal bool m_IsSaturated;
    internal bool m_IsSurrogateRecovery;
    internal double m_ISTDArea;
    internal double m_ISTDHeight;
    internal double m_ISTDResponse;
    internal bool m_ISTDValid;
    internal bool m_IsValleyDetected;
    internal double m_LeftBase;
    internal int m_LeftEdge;    // LeftPlateau
    internal double m_LeftHeight;
    internal double m_LeftRT;
    internal double m_Match;
    internal double m_Noise;
    internal int m_NumFindCandidates;
    internal int m_NumIonRatioQualifierIons;
    internal XcaliburPeakDetectionMethod m_PeakDetectionMethod;
    internal XcaliburPeakDirection m_PeakDirection;
    internal double m_Purity;
    internal double m_Response;
    internal double m_ReverseFit;
    internal double m_RightBase;
    internal int m_RightEdge;      // RightPlateau
    internal double m_RightHeight;
    internal double m_RightRT;
    internal int m_Scans;
    internal double m_SignalToNoise;
    internal bool m_SurrogateRecovery;
    internal int m_SystemSuitabilityFlags;
    internal double m_UV_RT;

    internal int m_nPeakType;
    /// <summary>
    /// Read by the PeakFound indexer with a 1-based index, so slot 0 holds peak 1.
    /// </summary>
    internal bool[] m_PeakFound;

    /// <summary>
    /// Holds a regular collection of peaks detected on the selected channel at this level. 
    /// The first is the regular highest peak that caused this detected peak to be generated. 
    /// The others are peaks that were only detected later, as part of the unknown peak 
    /// detection algorithms.
    /// </summary>
    internal List<XcaliburDetectedQuanPeak> m_DetectedPeaks;

    /// <summary>
    /// Collection of peak information showing the two candidate mechanisms used to find 
    /// peaks and the candidate end points for each.
    /// </summary>
    internal List<XcaliburFindCandidate> m_FindCandidates;

    /// <summary>
    /// Collection of ion ratio qualifier ions associated with this detected peak.
    /// </summary>
    internal List<XcaliburIonRatioQualifierIon> m_IonRatioQualifierIons;
    #endregion

    protected XcaliburDetectedQuanPeak()
    {
    }

    // Bits of m_CalibrationFlags and m_DataFlags behind the *Set properties.
    private const int CALIB_RSQUARED = 0x01;
    private const int CALIB_DETECTION_LIMIT = 0x02;
    private const int CALIB_QUANTITATION_LIMIT = 0x04;
    private const int CALIB_LINEARITY_LIMIT = 0x08;
    private const int CALIB_CARRYOVER_LIMIT = 0x10;
    private const int DATA_AREA_THRESHOLD = 0x01;
    private const int DATA_HEIGHT_THRESHOLD = 0x02;

    /// <summary>
    /// A detected peak of a results file. Also the base of XcaliburDetectedQualPeak.
    /// </summary>
    internal unsafe XcaliburDetectedQuanPeak(CRsltFile* pResults, CPeak* pPeak)
    {
      this.InitializeFromPeak(pPeak);
    }

    /// <summary>
    /// The peak of one integration type (nPeakType: -1 selected, 0 method, 1 user, 2 manual) of a
    /// quan results row.
    /// </summary>
    private unsafe XcaliburDetectedQuanPeak(CQuanResultsRow* pQuanResultsRow, CPeak* pPeak, int nPeakType)
    {
      this.InitializeFromPeak(pPeak);
      m_nPeakType = nPeakType;
    }

    /// <summary>
    /// A sub-peak: only the retention times, edges, bases, heights, area and scan count are
    /// set. The lists and PeakFound stay null.
    /// </summary>
    private unsafe XcaliburDetectedQuanPeak(_peak_info* pPeakInfo)
    {
      m_ApexRT = Module1._peak_info_GetApexRT(pPeakInfo);
      m_LeftRT = Module1._peak_info_GetLeftRT(pPeakInfo);
      m_RightRT = Module1._peak_info_GetRightRT(pPeakInfo);
      m_Area = Module1._peak_info_GetArea(pPeakInfo);
      m_ApexHeight = Module1._peak_info_GetApexHeight(pPeakInfo);
      m_ApexBase = Module1._peak_info_GetApexBase(pPeakInfo);
      m_BasePeak = Module1._peak_info_GetBasePeak(pPeakInfo);
      m_LeftBase = Module1._peak_info_GetLeftBase(pPeakInfo);
      m_RightBase = Module1._peak_info_GetRightBase(pPeakInfo);
      m_LeftHeight = Module1._peak_info_GetLeftHeight(pPeakInfo);
      m_RightHeight = Module1._peak_info_GetRightHeight(pPeakInfo);
      m_LeftEdge = Module1._peak_info_GetLeftEdge(pPeakInfo);
      m_RightEdge = Module1._peak_info_GetRightEdge(pPeakInfo);
      m_Scans = Module1._peak_info_GetScans(pPeakInfo);
    }

    /// <summary>
    /// Copies every value of the native peak. The *Set flags are bits of the calibration and
    /// data flags. The candidate, qualifier ion and sub-peak lists and PeakFound are read in
    /// native order, and the two counts are the list sizes.
    /// </summary>
    private unsafe void InitializeFromPeak(CPeak* pPeak)
    {
      m_AmountHigh = Module1.CPeak_GetAmountHigh(pPeak);
      m_AmountLow = Module1.CPeak_GetAmountLow(pPeak);
      m_ApexBase = Module1.CPeak_GetApexBase(pPeak);
      m_ApexHeight = Module1.CPeak_GetApexHeight(pPeak);
      m_ApexRT = Module1.CPeak_GetApexRT(pPeak);
      m_Area = Module1.CPeak_GetArea(pPeak);
      m_BasePeak = Module1.CPeak_GetBasePeak(pPeak);
      m_CalcAmount = Module1.CPeak_GetCalcAmount(pPeak);
      m_CalibrationFlags = Module1.CPeak_GetCalibrationFlags(pPeak);
      m_CalibrationFlagsCarryOverLimitSet = (m_CalibrationFlags & CALIB_CARRYOVER_LIMIT) != 0;
      m_CalibrationFlagsDetectionLimitSet = (m_CalibrationFlags & CALIB_DETECTION_LIMIT) != 0;
      m_CalibrationFlagsLinearityLimitSet = (m_CalibrationFlags & CALIB_LINEARITY_LIMIT) != 0;
      m_CalibrationFlagsQuantitationLimitSet = (m_CalibrationFlags & CALIB_QUANTITATION_LIMIT) != 0;
      m_CalibrationFlagsRSquaredSet = (m_CalibrationFlags & CALIB_RSQUARED) != 0;
      m_ChargeState = Module1.CPeak_GetChargeState(pPeak);
      m_ComponentName = new string(Module1.CPeak_GetComponentName(pPeak));
      m_ConfidenceLevel = Module1.CPeak_GetConfidenceLevel(pPeak);
      m_DataFlags = Module1.CPeak_GetDataFlags(pPeak);
      m_DataFlagsAreaThresholdSet = (m_DataFlags & DATA_AREA_THRESHOLD) != 0;
      m_DataFlagsHeightThresholdSet = (m_DataFlags & DATA_HEIGHT_THRESHOLD) != 0;
      m_ExpectedRT = Module1.CPeak_GetExpectedRT(pPeak);
      m_Fit = Module1.CPeak_GetFit(pPeak);
      m_ForwardFit = Module1.CPeak_GetForwardFit(pPeak);
      m_GenericRT = Module1.CPeak_GetGenericRT(pPeak);
      m_IsAcceptanceOk = Module1.CPeak_GetIsAcceptanceOk(pPeak) != 0;
      m_IsCalcAmount = Module1.CPeak_GetIsCalcAmount(pPeak) != 0;
      m_IsPeakValid = Module1.CPeak_GetIsPeakValid(pPeak) != 0;
      m_IsQCFailed = Module1.CPeak_GetIsQCFailed(pPeak) != 0;
      m_IsResponseHigh = Module1.CPeak_GetIsResponseHigh(pPeak) != 0;
      m_IsResponseLow = Module1.CPeak_GetIsResponseLow(pPeak) != 0;
      m_IsResponseOK = Module1.CPeak_GetIsResponseOK(pPeak) != 0;
      m_IsRTRefOk = Module1.CPeak_GetIsRTRefOk(pPeak) != 0;
      m_IsSaturated = Module1.CPeak_GetIsSaturated(pPeak) != 0;
      m_IsSurrogateRecovery = Module1.CPeak_GetIsSurrogateRecovery(pPeak) != 0;
      m_ISTDArea = Module1.CPeak_GetISTDArea(pPeak);
      m_ISTDHeight = Module1.CPeak_GetISTDHeight(pPeak);
      m_ISTDResponse = Module1.CPeak_GetISTDResponse(pPeak);
      m_ISTDValid = Module1.CPeak_GetISTDValid(pPeak) != 0;
      m_IsValleyDetected = Module1.CPeak_GetIsValleyDetected(pPeak) != 0;
      m_LeftBase = Module1.CPeak_GetLeftBase(pPeak);
      m_LeftEdge = Module1.CPeak_GetLeftEdge(pPeak);
      m_LeftHeight = Module1.CPeak_GetLeftHeight(pPeak);
      m_LeftRT = Module1.CPeak_GetLeftRT(pPeak);
      m_Match = Module1.CPeak_GetMatch(pPeak);
      m_Noise = Module1.CPeak_GetNoise(pPeak);
      m_PeakDetectionMethod = this.getPeakDetectionMethod(Module1.CPeak_GetPeakMethod(pPeak));
      m_PeakDirection = this.getPeakDirection(Module1.CPeak_GetPeakDirection(pPeak));
      m_Purity = Module1.CPeak_GetPurity(pPeak);
      m_Response = Module1.CPeak_GetResponse(pPeak);
      m_ReverseFit = Module1.CPeak_GetReverseFit(pPeak);
      m_RightBase = Module1.CPeak_GetRightBase(pPeak);
      m_RightEdge = Module1.CPeak_GetRightEdge(pPeak);
      m_RightHeight = Module1.CPeak_GetRightHeight(pPeak);
      m_RightRT = Module1.CPeak_GetRightRT(pPeak);
      m_Scans = Module1.CPeak_GetScans(pPeak);
      m_SignalToNoise = Module1.CPeak_GetSignalToNoise(pPeak);
      m_SurrogateRecovery = Module1.CPeak_GetSurrogateRecovery(pPeak) != 0;
      m_SystemSuitabilityFlags = Module1.CPeak_GetSystemSuitabilityFlags(pPeak);
      m_UV_RT = Module1.CPeak_GetUVRT(pPeak);

      int peakFoundCount = Module1.CPeak_GetPeakFoundCount(pPeak);
      m_PeakFound = new bool[peakFoundCount];
      for (int i = 0; i < peakFoundCount; i++)
      {
	m_PeakFound[i] = Module1.CPeak_GetPeakFound(pPeak, i) != 0;
      }

      m_FindCandidates = new List<XcaliburFindCandidate>();
      int candidateCount = Module1.CPeak_GetFindCandidateCount(pPeak);
      for (int i = 0; i < candidateCount; i++)
      {
	m_FindCandidates.Add(XcaliburFindCandidate.FromXcaliburFindCandidate(Module1.CPeak_GetFindCandidate(pPeak, i)));
      }
      m_NumFindCandidates = m_FindCandidates.Count;

      m_IonRatioQualifierIons = new List<XcaliburIonRatioQualifierIon>();
      int ionCount = Module1.CPeak_GetQualifierIonCount(pPeak);
      for (int i = 0; i < ionCount; i++)
      {
	m_IonRatioQualifierIons.Add(XcaliburIonRatioQualifierIon.FromXcaliburIonRatioQualifierIon(Module1.CPeak_GetQualifierIon(pPeak, i)));
      }
      m_NumIonRatioQualifierIons = m_IonRatioQualifierIons.Count;

      m_DetectedPeaks = new List<XcaliburDetectedQuanPeak>();
      int peakCount = Module1.CPeak_GetPeakInfoCount(pPeak);
      for (int i = 0; i < peakCount; i++)
      {
	m_DetectedPeaks.Add(FromXcaliburDetectedQuanPeak2(Module1.CPeak_GetPeakInfo(pPeak, i)));
      }
    }

    /// <summary>
    /// Maps the native peak method onto the public enum. Any value not listed falls back to XFit,
    /// so new native values quietly show up as XFit.
    /// </summary>
    private XcaliburPeakDetectionMethod getPeakDetectionMethod(PeakMethod method)
    {
      XcaliburPeakDetectionMethod newVal = XcaliburPeakDetectionMethod.XFit;
      switch (method)
      {
	case PeakMethod.ePeakDetectFit:
	  newVal = XcaliburPeakDetectionMethod.XFit;
	  break;
	case PeakMethod.ePeakDetectHighest:
	  newVal = XcaliburPeakDetectionMethod.XHighest;
	  break;
	case PeakMethod.ePeakDetectNearest:
	  newVal = XcaliburPeakDetectionMethod.XNearest;
	  break;
	case PeakMethod.ePeakDetectPurity:
	  newVal = XcaliburPeakDetectionMethod.XPurity;
	  break;
	case PeakMethod.ePeakDetectGeneric:
	  newVal = XcaliburPeakDetectionMethod.XGeneric;
	  break;
	case PeakMethod.ePeakDetectReworked:
	  newVal = XcaliburPeakDetectionMethod.XReworked;
	  break;
      }
      return (newVal);
    }

    /// <summary>
    /// Any direction other than eDirNegative, including unknown values, comes back as
    /// XPositivePeak.
    /// </summary>
    private XcaliburPeakDirection getPeakDirection(ePeakDirection direction)
    {
      XcaliburPeakDirection newVal = XcaliburPeakDirection.XPositivePeak;
      switch (direction)
      {
	case ePeakDirection.eDirPositive:
	  newVal = XcaliburPeakDirection.XPositivePeak;
	  break;
	case ePeakDirection.eDirNegative:
	  newVal = XcaliburPeakDirection.XNegativePeak;
	  break;
      }
      return (newVal);
    }

    /// <summary>
    /// Gets the peak amount when using upper values if known (see UpAmountFlag). 
    /// </summary>
    public double AmountHigh
    {
      get { return m_AmountHigh; }
    }

    /// <summary>
    /// Gets the peak amount when using lower values if known (see UpAmountFlag).
    /// </summary>
    public double AmountLow
    {
      get { return m_AmountLow; }
    }

    /// <summary>
    /// Gets the base value at the apex of the peak.
    /// </summary>
    public double ApexBase
    {
      get { return m_ApexBase; }
    }

    /// <summary>
    /// Gets the peak height at the apex of the peak.
    /// </summary>
    public double ApexHeight
    {
      get { return m_ApexHeight; }
    }

    /// <summary>
    /// Gets the retention time of the apex of the peak.
    /// </summary>
    public double ApexRT
    {
      get { return m_ApexRT; }
    }

    /// <summary>
    /// Gets the area of the peak in the defined Dwell values.
    /// </summary>
    public double Area
    {
      get { return m_Area; }
    }

    /// <summary>
    /// Height of peak measured from the peak base to the apex of the peak.
    /// </summary>
    public double BasePeak
    {
      get { return m_BasePeak; }
    }


    /// <summary>
    /// Gets the calculated amount if the CalcAmount flag is IS_CALC_AMOUNT.
    /// </summary>
    public double CalcAmount
    {
      get { return m_CalcAmount; }
    }

    /// <summary>
    /// Gets the value of a pre-calculated bit mask. This is where calibration errors flags for the detected peak are stored.
    /// </summary>
    public int CalibrationFlags
    {
      get { return m_CalibrationFlags; }
    }

    /// <summary>
    /// The property name spells "Carryover" while the field spells "CarryOver"; both refer to the
    /// same flag.
    /// </summary>
    public bool CalibrationFlagsCarryoverLimitSet
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_CalibrationFlagsCarryOverLimitSet; }
    }

    public bool CalibrationFlagsDetectionLimitSet
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_CalibrationFlagsDetectionLimitSet; }
    }

    public bool CalibrationFlagsLinearityLimitSet
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_CalibrationFlagsLinearityLimitSet; }
    }

    public bool CalibrationFlagsQuantitationLimitSet
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_CalibrationFlagsQuantitationLimitSet; }
    }

    public bool CalibrationFlagsRSquaredSet
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_CalibrationFlagsRSquaredSet; }
    }

    /// <summary>
    /// Gets the charge state of the peak.
    /// </summary>
    public int ChargeState
    {
      get { return m_ChargeState; }
    }

    /// <summary>
    /// Gets the component name.
    /// </summary>
    public string ComponentName
    {
      get { return m_ComponentName; }
    }

    public double ConfidenceLevel
    {
      get { return m_ConfidenceLevel; }
    }

    /// <summary>
    /// Gets the value of a pre-calculated bit mask. This is where any data errors sans SYSSUIT_ and CALIB_ are stored.
    /// </summary>
    public int DataFlags
    {
      get { return m_DataFlags; }
    }

    public bool DataFlagsAreaThresholdSet
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_DataFlagsAreaThresholdSet; }
    }

    public bool DataFlagsHeightThresholdSet
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_DataFlagsHeightThresholdSet; }
    }

    /// <summary>
    /// Gets the expected retention time of a compound.
    /// </summary>
    public double ExpectedRT
    {
      get { return m_ExpectedRT; }
    }

    /// <summary>
    /// Gets a collection of peak information showing the two candidate mechanisms used to find peaks and the candidate 
    /// end points for each. Note that values for index outside the specified limits are not valid.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
    public XcaliburFindCandidate get_FindCandidate(int index)
    {
      // The index is 1-based: index 1 returns the first candidate. Index 0 or index above the list
      // count throws ArgumentOutOfRangeException from List. A null list throws
      // NullReferenceException.
      return m_FindCandidates[index-1];
    }

    /// <summary>
    /// Gets the fit value.
    /// </summary>
    public double Fit
    {
      get { return m_Fit; }
    }

    /// <summary>
    /// Gets the forward fit value.
    /// </summary>
    public double ForwardFit
    {
      get { return m_ForwardFit; }
    }

    /// <summary>
    /// Gets the normalized retention time where the maximum height of the peak meeting the apex, left edge and/or right edge criteria is found.
    /// </summary>
    public double GenericRT
    {
      get { return m_GenericRT; }
    }

    /// <summary>
    /// Gets the specified ion ratio qualifier ion associated with this detected peak. Note that values for index 
    /// outside the specified limits are not valid.
    /// </summary>
    public XcaliburIonRatioQualifierIon get_IonRatioQualifierIon(int index)
    {
      // 1-based like get_FindCandidate. Valid indexes are 1 to the list count, which may differ
      // from NumberIonRatioQualifierIons, since that is stored separately.
      return m_IonRatioQualifierIons[index-1];
    }

    /// <summary>
    /// Gets a collection of peaks detected on the selected channel at this level such as shown in the regular “Peak detect” print. (See XcaliburDetectedQuanPeak). 
    /// The first peak is the regular highest peak that caused this detected peak to be generated. The others are peaks 
    /// that were only detected later, as part of the unknown peak detection algorithms. The set of unknown peaks using 
    /// "one of any reason" is the union of those detected by each unknown detection algorithm - slightly larger than the 
    /// set detected by active algorithms. Note that values for index outside the specified limits are not valid.
    /// </summary>
    public XcaliburDetectedQuanPeak get_Peak(int index)
    {
      // 1-based. Index 1 is the peak that produced this detected peak, and later indexes are the
      // ones found afterwards.
      return m_DetectedPeaks[index-1];
    }

    /// <summary>
    /// Gets the number of collected peak candidate objects, for which integrated PeakAreas are detected.
    /// </summary>
    public int NumberFindCandidates
    {
      // A stored count, not derived from m_FindCandidates.Count. Callers looping
      // 1..NumberFindCandidates depend on the two matching.
      get { return m_NumFindCandidates; }
    }

    /// <summary>
    /// Gets the number of ion ratio qualifier ions collected associated with this detected peak.
    /// </summary>
    public int NumberIonRatioQualifierIons
    {
      get { return m_NumIonRatioQualifierIons; }
    }
    
    /// <summary>
    /// Gets whether the peak at the specified index was found. Peaks that match the compound's Retention Time 
    /// range get the peak marked correct (Peak not found my range gets FALSE).
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
    [SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity")]
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    [IndexerName("PeakFound")]
    public bool this[int index]
    {
      // 1-based. For example, this[1] reads m_PeakFound[0]. Index 0 or index above the array
      // length throws IndexOutOfRangeException.
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_PeakFound[index-1]; }
    }

    /// <summary>
    /// Gets the peak detection method that was used to detect this peak.
    /// </summary>
    public XcaliburPeakDetectionMethod PeakDetectionMethod
    {
      get { return m_PeakDetectionMethod; }
    }

    public XcaliburPeakDirection PeakDirection
    {
      get { return m_PeakDirection; }
    }

    /// <summary>
    /// Gets the purity of the peak.
    /// </summary>
    public double Purity
    {
      get { return m_Purity; }
    }

    /// <summary>
    /// Gets the detected Response. The units reported are area or height, based on user selection.
    /// </summary>
    public double Response
    {
      get { return m_Response; }
    }

    /// <summary>
    /// Gets the reverse fit value.
    /// </summary>
    public double ReverseFit
    {
      get { return m_ReverseFit; }
    }

    /// <summary>
    /// Gets the base peak value for where the peak starts at the lower boundary of the peak
    /// </summary>
    public double RightBase
    {
      get { return m_RightBase; }

    }

    /// <summary>
    /// Gets a end points of the plateau near the apex of the peak.
    /// </summary>
    public int RightEdge
    {
      get { return m_RightEdge; }
    }

    /// <summary>
    /// Gets the peak height at the bottom of the peak.
    /// </summary>
    public double RightHeight
    {
      get { return m_RightHeight; }
    }

    /// <summary>
    /// Gets the right reference point of this peak.
    /// </summary>
    public double RightRT
    {
      get { return m_RightRT; }
    }

    /// <summary>
    /// Gets the number of scans in the searched area of the detected peak.
    /// </summary>
    public int Scans
    {
      get { return m_Scans; }
    }

    /// <summary>
    /// Gets the up signal-to-noise ratio of this detected peak.
    /// </summary>
    public double SignalToNoise
    {
      get { return m_SignalToNoise; }

    }

    public bool SurrogateRecovery
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_SurrogateRecovery; }
    }

    /// <summary>
    /// Gets the value of a pre-calculated bit mask. This is where any SYSSUIT_ errors for the detected peak are stored.
    /// </summary>
    public int SystemSuitabilityFlags
    {
      get { return m_SystemSuitabilityFlags; }
    }

    /// <summary>
    /// Gets the retention time based on the normalized UV/VIS data. (Set by RecalcResults).
    /// </summary>
    public double UVRT
    {
      get { return m_UV_RT; }
    }

    /// <summary>
    /// Gets the left base.
    /// </summary>
    public double LeftBase
    {
      get { return m_LeftBase; }
    }

    /// <summary>
    /// Gets end points of the plateau near the apex of the peak.
    /// </summary>
    public int LeftEdge
    {
      get { return m_LeftEdge; }
    }

    /// <summary>
    /// Gets the left height.
    /// </summary>
    public double LeftHeight
    {
      get { return m_LeftHeight; }
    }

    /// <summary>
    /// Gets the left reference point of this peak.
    /// </summary>
    public double LeftRT
    {
      get { return m_LeftRT; }
    }

    /// <summary>
    /// Gets a matching value in percent. 100 is a perfect match.
    /// </summary>
    public double Match
    {
      get { return m_Match; }
    }

    /// <summary>
    /// Gets the calculated noise based upon this detected peak, using the standard deviation from the average method.
    /// </summary>
    public double Noise
    {
      get { return m_Noise; }
    }


    /// <summary>
    /// Gets a Boolean value indicating if the acceptance limits are okay
    /// </summary>
    public bool IsAcceptanceOk
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsAcceptanceOk; }
    }

    /// <summary>
    /// Gets a Boolean value indicating if this is the calculated amount
    /// </summary>
    public bool IsCalcAmount
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsCalcAmount; }
    }

    /// <summary>
    /// Gets a Boolean value indicating if this peak is GOOD
    /// </summary>
    public bool IsPeakValid
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsPeakValid; }
    }

    /// <summary>
    /// Gets a Boolean value indicating if this is a QC Failed peak
    /// </summary>
    public bool IsQCFailed
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsQCFailed; }
    }

    /// <summary>
    /// Gets a Boolean value indicating if the response is too high
    /// </summary>
    public bool IsResponseHigh
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsResponseHigh; }
    }

    /// <summary>
    /// Gets a Boolean value indicating if the response is too low
    /// </summary>
    public bool IsResponseLow
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsResponseLow; }
    }

    /// <summary>
    /// Gets a Boolean value indicating if the response is okay
    /// </summary>
    public bool IsResponseOk
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsResponseOK; }
    }

    /// <summary>
    /// Gets a Boolean value indicating if the peak is within the internal retention time windows
    /// </summary>
    public bool IsRTRefOk
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsRTRefOk; }
    }

    public bool IsSaturated
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsSaturated; }
    }

    /// <summary>
    /// Gets a Boolean value indicating if this peak is the surrogate recovery component
    /// </summary>
    public bool IsSurrogateRecovery
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsSurrogateRecovery; }
    }


    /// <summary>
    /// Gets the internal peak response area used for the internal standard response
    /// </summary>
    public double ISTDArea
    {
      get { return m_ISTDArea; }
    }

    /// <summary>
    /// Gets the internal peak response height used for the internal standard response
    /// </summary>
    public double ISTDHeight
    {
      get { return m_ISTDHeight; }
    }

    /// <summary>
    /// Gets the internal peak internal standard response value
    /// </summary>
    public double ISTDResponse
    {
      get { return m_ISTDResponse; }
    }

    /// <summary>
    /// Gets a Boolean value indicating whether the internal standard response is valid
    /// </summary>
    public bool ISTDValid
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_ISTDValid; }
    }

    public bool IsValleyDetected
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get { return m_IsValleyDetected; }
    }


    /// <summary>
    /// The three factories cover the three native sources a peak can be built from: a result file,
    /// a quan results row, or a raw peak-info structure.
    /// </summary>
    internal static unsafe XcaliburDetectedQuanPeak FromXcaliburDetectedQuanPeak(CRsltFile* pResults, CPeak* pPeak)
    {
      return new XcaliburDetectedQuanPeak(pResults, pPeak);
    }

    internal static unsafe XcaliburDetectedQuanPeak FromXcaliburDetectedQuanPeak1(CQuanResultsRow* pQuanResultsRow, CPeak* pPeak, int nPeakType)
    {
      return new XcaliburDetectedQuanPeak(pQuanResultsRow, pPeak, nPeakType);
    }

    internal static unsafe XcaliburDetectedQuanPeak FromXcaliburDetectedQuanPeak2(_peak_info* pPeakInfo)
    {
      return new XcaliburDetectedQuanPeak(pPeakInfo);
    }

    #region ICloneable Members

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SuppressMessage("Microsoft.Design", "CA1306:SetLocaleForDataTypes", MessageId = "Clone")]
    public virtual object Clone()
    {
      // MemberwiseClone would share the three lists. Each one is rebuilt here and its items
      // cloned, so a clone can be changed without touching the source. m_PeakFound is not rebuilt,
      // so that array stays shared.
      XcaliburDetectedQuanPeak peak = (XcaliburDetectedQuanPeak)this.MemberwiseClone();
      if (this.m_DetectedPeaks != null)
      {
	peak.m_DetectedPeaks = new List<XcaliburDetectedQuanPeak>();
	foreach (XcaliburDetectedQuanPeak currentPeak in this.m_DetectedPeaks)
	{
	  // Recursive: nested detected peaks are deep-cloned too.
	  peak.m_DetectedPeaks.Add((XcaliburDetectedQuanPeak)currentPeak.Clone());
	}
      }
      if (this.m_FindCandidates != null)
      {
	peak.m_FindCandidates = new List<XcaliburFindCandidate>();
	foreach (XcaliburFindCandidate currentFindCandidate in this.m_FindCandidates)
	{
	  peak.m_FindCandidates.Add((XcaliburFindCandidate)currentFindCandidate.Clone());
	}
      }
      if (this.m_IonRatioQualifierIons != null)
      {
	peak.m_IonRatioQualifierIons = new List<XcaliburIonRatioQualifierIon>();
	foreach (XcaliburIonRatioQualifierIon currentQualifierIon in this.m_IonRatioQualifierIons)
	{
	  peak.m_IonRatioQualifierIons.Add((XcaliburIonRatioQualifierIon)currentQualifierIon.Clone());
	}
      }

      return peak;
    }

    #endregion
  }
}
