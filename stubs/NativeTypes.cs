// Stand-in for the missing native engine: native types that the managed code only passes by pointer.
// Types whose layout the code reads by offset live in their object families' own files.
using System.Runtime.CompilerServices;
[NativeCppClass]
public partial struct _peak_info
{
}
[NativeCppClass]
public partial struct _RTL_CRITICAL_SECTION
{
}
[NativeCppClass]
public partial struct CArchive
{
}
[NativeCppClass]
public partial struct CArrMSScanEvents
{
}
[NativeCppClass]
public partial struct CASInfo
{
}
[NativeCppClass]
public partial struct CBaseIO
{
}
[NativeCppClass]
public partial struct CBracket
{
}
[NativeCppClass]
public partial struct CCalibrationData
{
}
[NativeCppClass]
public partial struct CCalibrationFile
{
}
[NativeCppClass]
public partial struct CComponentIO
{
}
[NativeCppClass]
public partial struct CDumpContext
{
}
[NativeCppClass]
public partial struct CErrorLogItem
{
}
[NativeCppClass]
public partial struct CFilter
{
}
[NativeCppClass]
public partial struct CFindCandidate
{
}
[NativeCppClass]
public partial struct CFMFile
{
}
[NativeCppClass]
public partial struct CHitData
{
}
[NativeCppClass]
public partial struct CInstID
{
}
[NativeCppClass]
public partial struct CIonRatioTable
{
}
[NativeCppClass]
public partial struct CLevel
{
}
[NativeCppClass]
public partial struct CMassRange
{
}
[NativeCppClass]
public partial struct CmassRanges
{
}
[NativeCppClass]
public partial struct CMSScanEvents
{
}
[NativeCppClass]
public partial struct CparentMassList
{
}
[NativeCppClass]
public partial struct CPeak
{
}
[NativeCppClass]
public partial struct CProcMethod
{
}
[NativeCppClass]
public partial struct CQualifierIon
{
}
[NativeCppClass]
public partial struct CQuanComponent
{
}
[NativeCppClass]
public partial struct CQuanFile
{
}
[NativeCppClass]
public partial struct CQuanResultsRow
{
}
[NativeCppClass]
public partial struct CRawChro
{
}
[NativeCppClass]
public partial struct CRawfile
{
}
[NativeCppClass]
public partial struct CRawfileInfo
{
}
[NativeCppClass]
public partial struct CRawScan
{
}
[NativeCppClass]
public partial struct CReplicate
{
}
[NativeCppClass]
public partial struct CReplicateTable
{
}
[NativeCppClass]
public partial struct CRsltFile
{
}
[NativeCppClass]
public partial struct CRunHeader
{
}
[NativeCppClass]
public partial struct CScanEvent
{
}
[NativeCppClass]
public partial struct CSeqRow
{
}
[NativeCppClass]
public partial struct CVirtualData
{
}
[NativeCppClass]
public partial struct CVirtualMS
{
}
[NativeCppClass]
public partial struct CVirtualStatus
{
}
[NativeCppClass]
public partial struct CVirtualUV
{
}
[NativeCppClass]
public partial struct CXQNFile
{
}
[NativeCppClass]
public partial struct HINSTANCE__
{
}
[NativeCppClass]
public partial struct HitDataPtr
{
}
[NativeCppClass]
public partial struct HKEY__
{
}
[NativeCppClass]
public partial struct IOUtil
{
}
[NativeCppClass]
public partial struct QfbUtilities
{
}
[NativeCppClass]
public partial struct SubtractSettings
{
}
[NativeCppClass]
public partial struct tagASR_PROF_INDEX_DATA_PKT
{
}
[NativeCppClass]
public partial struct tagVARIANT
{
}
[NativeCppClass]
public partial struct VirtualControllerInfo
{
}
[NativeCppClass]
public partial struct IPreference
{
}
[NativeCppClass]
public partial struct CMethodContainer
{
}
[NativeCppClass]
public partial struct CMethodInformation
{
    public int InstrumentMethodCount;
}
namespace ATL
{
	[NativeCppClass]
	public partial struct CAtlReleaseManagedClassFactories
	{
	}
	[NativeCppClass]
	public partial struct CComBSTR
	{
	}
	[NativeCppClass]
	public partial struct CComCriticalSection
	{
	}
	[NativeCppClass]
	public partial struct CComVariant
	{
	}
	[NativeCppClass]
	public partial struct CFileTimeSpan
	{
	}
	[NativeCppClass]
	public partial struct CHandle
	{
	}
	[NativeCppClass]
	public partial struct CRegKey
	{
	}
	[NativeCppClass]
	public partial struct ew
	{
	}
	[NativeCppClass]
	public partial struct IAtlStringMgr
	{
	}
}
namespace Foundation.FTMS
{
	[NativeCppClass]
	public partial struct FTSpectrumAverager
	{
	}
}
namespace std
{
	[NativeCppClass]
	public partial struct _Container_base0
	{
	}
	[NativeCppClass]
	public partial struct _Container_base12
	{
	}
	[NativeCppClass]
	public partial struct _Exception_ptr
	{
	}
	[NativeCppClass]
	public partial struct _Iterator_base0
	{
	}
	[NativeCppClass]
	public partial struct _Iterator_base12
	{
	}
	[NativeCppClass]
	public partial struct _Vector_val
	{
	}
	[NativeCppClass]
	public partial struct allocator
	{
	}
	[NativeCppClass]
	public partial struct exception
	{
	}
	[NativeCppClass]
	public partial struct invalid_argument
	{
	}
	[NativeCppClass]
	public partial struct logic_error
	{
	}
}
namespace Xcalibur.FTMS
{
	[NativeCppClass]
	public partial struct Centroid
	{
	}
	[NativeCppClass]
	public partial struct CentroidIntensityLess
	{
	}
	[NativeCppClass]
	public partial struct Point
	{
	}
	[NativeCppClass]
	public partial struct PointIntensityEqual
	{
	}
	[NativeCppClass]
	public partial struct PointIntensityLess
	{
	}
}
