namespace ThermoFisher.Foundation.IO
{
    /// <summary>
    /// Implicit 0..9 matches the native sample type codes and SampleType member for member;
    /// XSampleNumbersOfDifferentTypes (9) ends the range.
    /// </summary>
    public enum XcaliburSampleType
    {
        XSampleUnknown,
        XSampleBlank,
        XSampleQC,
        XSampleStdClear,
        XSampleStdUpdate,
        XSampleStdBracket,
        XSampleStdBracketStart,
        XSampleStdBracketEnd,
        XSampleProgram,
        XSampleNumbersOfDifferentTypes
    }

    /// <summary>
    /// Direction of a detected peak.
    /// </summary>
    public enum XcaliburPeakDirection
    {
        XPositivePeak,
        XNegativePeak
    }

    /// <summary>
    /// Peak detection method that was used to detect a peak, in the order of the native
    /// PeakMethod values.
    /// </summary>
    public enum XcaliburPeakDetectionMethod
    {
        XFit,
        XHighest,
        XNearest,
        XPurity,
        XGeneric,
        XReworked
    }

    /// <summary>
    /// Integration of a quan component: 0 method settings, 1 user, 2 manual, the same numbers as
    /// the native peak type.
    /// </summary>
    public enum XcaliburIntegrationType
    {
        XAutomaticMethodSettings,
        XUserIntegration,
        XManualIntegration
    }

    /// <summary>
    /// Selects one end of a range.
    /// </summary>
    public enum XcaliburRangeType
    {
        MinValue,
        MaxValue
    }

    /// <summary>
    /// Units of a mass tolerance window.
    /// </summary>
    public enum XcaliburToleranceUnit
    {
        XMmu,
        XPpm
    }

    /// <summary>
    /// How the void time of a processing method is given: as a value or as the first peak.
    /// </summary>
    public enum XcaliburVoidTimeType
    {
        XVoidTimeValue,
        XVoidTimeFirstPeak
    }

    /// <summary>
    /// Trace type of a quan identification. XNoTrace is used for UV detectors.
    /// </summary>
    public enum XcaliburTraceType
    {
        XNoTrace,
        XTicTrace,
        XSimTrace
    }

    /// <summary>
    /// Operator between trace 1 and trace 2 (+, -, *, /).
    /// </summary>
    public enum XcaliburTraceOperator
    {
        XOperatorPlus,
        XOperatorMinus,
        XOperatorMultiply,
        XOperatorDivide
    }

    /// <summary>
    /// Spectrum packet types of UV and PDA devices. XcaliburCommon.GetSpectrumTypeValue maps
    /// them onto the PacketType codes 8..13.
    /// </summary>
    public enum XcaliburSpectrumPacketType
    {
        XPdaAqrData,
        XPdaAqrProfileIndex,
        XPdaAsrData,
        XPdaAsrProfileIndex,
        XChannelUvData,
        XMsAnalogData
    }
}
