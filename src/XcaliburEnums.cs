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

    /// <summary>
    /// Members here take implicit values from 0 in declared order, so reordering changes stored
    /// codes.
    /// </summary>
    public enum XcaliburActionType
    {
        XRunProgramAction,
        XRunExcelMacroAction
    }

    /// <summary>
    /// Implicit 0..3 matches BarcodeStatusType member for member; there is no wait state.
    /// </summary>
    public enum XcaliburBarcodeStatus
    {
        XBarcodeNoRead,
        XBarcodeRead,
        XBarcodeUnreadable,
        XBarcodeError
    }

    public enum XcaliburBracketType
    {
        XUnspecified,
        XOverlapped,
        XNonBracketed,
        XNonOverlapped,
        XOpen
    }

    public enum XcaliburCalibrationBy
    {
        XExternal,
        XInternal
    }

    /// <summary>
    /// Start and End markers bracket each detector's traces: MS -1..4, analog 10..15, PDA 20..24,
    /// UV 30..35, A2D 40..45; EndAllChroTraces is 46.
    /// </summary>
    public enum XcaliburChroTraceType
    {
        StartMSChroTraces = -1,
        ChroMassRangeTrace,
        ChroTicTrace,
        ChroBasePeakTrace,
        ChroFragmentTrace,
        EndMSChroTraces,
        StartAnalogChroTraces = 10,
        ChroAnalog1Trace,
        ChroAnalog2Trace,
        ChroAnalog3Trace,
        ChroAnalog4Trace,
        EndAnalogChroTraces = 15,
        StartPdaChroTraces = 20,
        ChroWavelengthRangeTrace,
        ChroTotalAbsorbanceTrace,
        ChroSpectrumMaxTrace,
        EndPdaChroTraces,
        StartUVChroTraces = 30,
        ChroChannelATrace,
        ChroChannelBTrace,
        ChroChannelCTrace,
        ChroChannelDTrace,
        EndUVChroTraces = 35,
        StartPCA2DChroTraces = 40,
        ChroA2DChannel1Trace,
        ChroA2DChannel2Trace,
        ChroA2DChannel3Trace,
        ChroA2DChannel4Trace,
        EndPCA2DChroTraces,
        EndAllChroTraces
    }

    public enum XcaliburChromatographyBy
    {
        Xgc,
        Xlc
    }

    public enum XcaliburComponentType
    {
        XTargetCompound,
        XIstd
    }

    public enum XcaliburCondition
    {
        XConditionGreaterThan,
        XConditionLessThan,
        XConditionEqual
    }

    public enum XcaliburConstraintType
    {
        XAbsolute,
        XRelative
    }

    public enum XcaliburCurveType
    {
        XLinear,
        XQuadratic,
        XLinearLogLog,
        XQuadraticLogLog,
        XAverageRF,
        XPointToPoint,
        XCubicSpline,
        XLocallyWeighted
    }

    public enum XcaliburDetectionMethod
    {
        XSpectrumDetection,
        XHighestPeak,
        XNearestRT
    }

    /// <summary>
    /// Values -1..5 line up with InstrumentType, None = -1 through Status = 5; XEndDevice = 6 ends
    /// the range.
    /// </summary>
    public enum XcaliburDetectorType
    {
        XNoDevice = -1,
        XmsDevice,
        XmsAnalogDevice,
        XAnalogDevice,
        XpdaDevice,
        XuvDevice,
        XStatusDevice,
        XEndDevice,

        // Other names for the same device kinds, used by RawFile and RawFileInfo. They take the
        // numbers of the VirtualDeviceType members of the same names, so a device type passes
        // between the two enums by value; kinds with no X* member follow from 6.
        AnyDetector = -1,
        MS = 0,
        EMS = 0,
        MSAnalog = 1,
        EMsAnalog = 1,
        Analog = 2,
        EAnalog = 2,
        PDA = 3,
        UV = 4,
        EUV = 4,
        ADC = 6,
        ASAnalog = 7,
        EMaldiTof = 8,
        EMaldiFt = 9,
        EGasChromDevice = 10,
        EMax = 11
    }

    public enum XcaliburElementType
    {
        XAll,
        XSome
    }

    public enum XcaliburEnhancementType
    {
        XRefine,
        XCombine,
        XThreshold
    }
}
