// Stand-in for the missing native engine: the engine's enums.
// They are declared in the global namespace, where the native types live, so that Module1 and the
// managed wrappers in ThermoFisher.Foundation.IO both name them unqualified. The managed code uses
// several name sets for the same values; each set is kept as aliases with equal numbers, so callers
// are not edited. Values line up with InstrumentType, XcaliburDetectorType, GenericDataTypes and
// AbsorbanceUnit, because the code casts between them by value.

/// <summary>
/// Kind of a virtual device (controller) in a raw file. -1 is no device (or any device where a
/// lookup takes it), 0 MS, 1 MS analog, 2 analog, 3 PDA, 4 UV, 5 status; the kinds that have no
/// managed counterpart follow from 6, with EMax last.
/// </summary>
public enum VirtualDeviceType
{
    NoDevice = -1,
    InvalidDevice = -1,

    MSDevice = 0,
    MS = 0,
    MassSpec = 0,
    VdMs = 0,
    EMS = 0,

    MSAnalog = 1,
    MassSpecAnalog = 1,
    VdMsAnalog = 1,
    EMsAnalog = 1,

    Analog = 2,
    VdAnalog = 2,
    EAnalog = 2,

    PDADevice = 3,
    PDA = 3,
    VdPda = 3,

    UV = 4,
    VdUv = 4,
    EUV = 4,

    Status = 5,

    ADC = 6,
    ASAnalog = 7,
    EMaldiTOF = 8,
    EMaldiFT = 9,
    EGasChromDevice = 10,
    EMax = 11
}

/// <summary>
/// Data type of one field of a generic data header (status log, trailer extra, tune data). Same
/// numbers as GenericDataTypes. Byte sizes in a record: char, bool and uchar 1; short and ushort 2;
/// int, uint and float 4; double 8; ASCIIZ (8-bit) and wide (UTF-16) strings take the field's
/// length.
/// </summary>
public enum eGenericDataTypes
{
    GDTYPE_NONE = 0,
    NODATATYPE = 0,

    GDTYPE_CHAR = 1,
    CHARTYPE = 1,

    GDTYPE_TRUEFALSE = 2,
    BOOLEANTRUEFALSE = 2,

    GDTYPE_YESNO = 3,
    BOOLEANYESNO = 3,

    GDTYPE_ONOFF = 4,
    BOOLEANONOFF = 4,

    GDTYPE_UCHAR = 5,
    ASCIICHARTYPE = 5,

    GDTYPE_SHORT = 6,
    SHORTTYPE = 6,

    GDTYPE_USHORT = 7,
    USHORTTYPE = 7,

    GDTYPE_LONG = 8,
    INTTYPE = 8,

    GDTYPE_ULONG = 9,
    UINTTYPE = 9,

    GDTYPE_FLOAT = 10,
    FLOATTYPE = 10,

    GDTYPE_DOUBLE = 11,
    DOUBLETYPE = 11,

    /// <summary>8-bit, zero-terminated string.</summary>
    GDTYPE_STRING = 12,
    ASCIIZTYPE = 12,

    /// <summary>Wide (UTF-16), zero-terminated string.</summary>
    GDTYPE_WSTRING = 13,
    STRINGTYPE = 13
}

/// <summary>
/// Absorbance units of a UV or PDA device's instrument ID. Same numbers as AbsorbanceUnit.
/// </summary>
public enum enumAbsorbanceUnits
{
    Unknown = 0,
    AU = 1,
    mAU = 2,
    uAU = 3,
    Other = 4,
    None = 5,
    mUnits = 6,
    uUnits = 7,
    Units = 8
}

/// <summary>
/// How the engine picked a quan peak; XcaliburDetectedQuanPeak maps each member to
/// XcaliburPeakDetectionMethod.
/// </summary>
public enum PeakMethod
{
    ePeakDetectHighest = 0,
    ePeakDetectNearest = 1,
    ePeakDetectFit = 2,
    ePeakDetectPurity = 3,
    ePeakDetectGeneric = 4,
    ePeakDetectReworked = 5
}

/// <summary>
/// Direction of a detected peak; XcaliburDetectedQuanPeak maps it to XcaliburPeakDirection.
/// </summary>
public enum ePeakDirection
{
    eDirPositive = 0,
    eDirNegative = 1
}

/// <summary>
/// Chromatogram trace bands of the engine; the analog band starts where
/// ChromatogramSettings.TraceType.StartAnalogChromatogramTraces does.
/// </summary>
public enum ChroTraceTypes
{
    StartAnalogChroTraces = 10
}
