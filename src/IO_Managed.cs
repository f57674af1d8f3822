#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
#pragma warning restore 1591

namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	///   Holder for an array of labels for status log details.
	///   It is known as CStatusLogLabels on the C++ side
	/// </summary>
	public class StatusLogLabels
	{
		private int arrayLength;
		private string[] labelsArray;
		private double rt;

		/// <summary>
		///   Constructor
		/// </summary>
		public StatusLogLabels(int length)
		{
			// Fills the array with empty strings
			Length = length;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public StatusLogLabels()
		{
			// On a new object labelsArray is always null, so this always creates an empty array.
			if (labelsArray == null)
			{
				labelsArray = new string[0];
			}
			else
			{
				Array.Resize(ref labelsArray, 0);
			}

			arrayLength = 0;
			// -1 marks "no RT yet"; the RT setter takes only values above zero, so -1 can never be
			// set back once a real RT is stored.
			rt = -1.0;
		}

		/// <summary>
		///   Gets or sets the length of the labels array
		/// </summary>
		public int Length
		{
			get
			{
				return arrayLength;
			}

			// Negative lengths are ignored without an error. Resizing keeps the existing labels up
			// to the new length, and new slots are null, not empty strings.
			set
			{
				// You can change the number of strings in the array but it must be >= 0.
				if (value >= 0)
				{
					// Check if we have an array to resize.
					if (labelsArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						labelsArray = new string[value];
					}
					else
					{
						// Yes, we do, so resize it and copy the old labels.
						Array.Resize(ref labelsArray, value);
					}

					arrayLength = value;
				}
			}
		}

		/// <summary>
		///   Gets or sets the retention time (RT) for the log (C++ name is rt)
		/// </summary>
		public double RT
		{
			get
			{
				return rt;
			}

			set
			{
				// The RT must be a positive number
				if (value > 0)
				{
					rt = value;
				}
			}
		}

		/// <summary>
		///   Gets the array of labels for the arrays (C++ name is LabelsArray)
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public string[] LabelsArray
		{
			get
			{
				// Returns the live array, so changing an element changes this object; a later
				// Length change replaces the array, so an earlier reference goes stale.
				return labelsArray;
			}
		}
	}

	/// <summary>
	///   Holder for an 2 arrays containing a list of labels and matching values
	///   for status log details.  It is known as CStatusLogData on the C++ side
	/// </summary>
	public class StatusLogData
	{
		private int arrayLength;
		private double rt;
		private string[] labelsArray;
		private string[] valuesArray;

		/// <summary>
		///   Constructor
		/// </summary>
		public StatusLogData(int length)
		{
			// Fills the array with empty strings.
			Length = length;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public StatusLogData()
		{
			// Creates both arrays empty, so LabelsArray and ValuesArray are never null.
			Length = 0;
			rt = -1.0;
		}

		/// <summary>
		///   Gets or sets the length of the labels array and values array
		/// </summary>
		public int Length
		{
			get
			{
				return arrayLength;
			}

			// Both arrays are always resized together, so the label and value at the same index
			// stay paired; negative values are ignored.
			set
			{
				// You can change the number of strings in the arrays but it must be >= 0.
				if (value >= 0)
				{
					// Check if we have a labels array to resize.
					if (labelsArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						labelsArray = new string[value];
					}
					else
					{
						// Yes, we do, so resize it and copy the old labels.
						Array.Resize(ref labelsArray, value);
					}

					// Check if we have a values array to resize.
					if (valuesArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						valuesArray = new string[value];
					}
					else
					{
						// Yes, we do, so resize it and copy the old values.
						Array.Resize(ref valuesArray, value);
					}

					arrayLength = value;
				}
			}
		}

		/// <summary>
		///   Gets or sets the retention time (RT) for the log (C++ name is rt)
		/// </summary>
		public double RT
		{
			get
			{
				return rt;
			}

			set
			{
				// The RT must be a positive number
				if (value > 0)
				{
					rt = value;
				}
			}
		}

		/// <summary>
		///   Gets the array of labels for the log (C++ name is LabelsArray)
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public string[] LabelsArray
		{
			get
			{
				// Returns the live array; after a Length change a held reference no longer points
				// at the current array.
				return labelsArray;
			}
		}

		/// <summary>
		///   Gets the array of values for the log (C++ name is ValuesArray)
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public string[] ValuesArray
		{
			get
			{
				return valuesArray;
			}
		}
	}

	/// <summary>
	///   A single status log item.  it is known as CStatusLogItem on the C++ side
	/// </summary>
	public class StatusLogItem
	{
		/// <summary>Holds the name of the status log label</summary>
		private string statusLogLabel;

		/// <summary>Holds the found status log item representing property</summary>
		private object statusLogValue;

		/// <summary>Holds the found RT for the item</summary>
		private double rt;

		/// <summary>
		///   Constructor
		/// </summary>
		public StatusLogItem(string label, object value, double foundRT)
		{
			statusLogLabel = label;
			statusLogValue = value;
			rt = foundRT;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public StatusLogItem()
		{
			// Value is left null in the default constructor; only the label is given a non-null
			// default.
			statusLogLabel = "";
			rt = -1.0;
		}

		/// <summary>
		///   Gets or sets the label (C++ name is Label)
		/// </summary>
		public string Label
		{
			get
			{
				return statusLogLabel;
			}

			set
			{
				statusLogLabel = value;
			}
		}

		/// <summary>
		///   Gets or sets the value (C++ name is Value)
		/// </summary>
		public object Value
		{
			get
			{
				return statusLogValue;
			}

			set
			{
				statusLogValue = value;
			}
		}

		/// <summary>
		///   Gets or sets the retention time (RT) for the item (C++ name is FoundRT)
		/// </summary>
		public double RT
		{
			get
			{
				return rt;
			}

			set
			{
				// Unlike the log holders, this RT setter takes any value, including zero and
				// negatives.
				rt = value;
			}
		}
	}

	/// <summary>
	///   An object that stores the a set of labels for plottable status log devices,
	///   and their indexes in the list of status log labels.  It is known as
	///   CPlottableStatusLogs on the C++ side
	/// </summary>
	public class PlottableStatusLogs
	{
		/// <summary>Length of the arrays in this object</summary>
		private int arrayLength;

		/// <summary>Array with the labels</summary>
		private string[] labelArray;

		/// <summary>Array of integers holding the label's index</summary>
		private int[] indexArray;

		/// <summary>
		///   Constructor
		/// </summary>
		public PlottableStatusLogs(int length)
		{
			// Fills the array with empty strings
			Length = length;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public PlottableStatusLogs()
		{
			Length = 0;
		}

		/// <summary>
		///   Gets or sets the length of the arrays
		/// </summary>
		public int Length
		{
			get
			{
				return arrayLength;
			}

			// The label and index arrays are always resized together so each label stays next to
			// its index; negative lengths are ignored.
			set
			{
				// You can change the number of strings in the arrays but it must be >= 0.
				if (value >= 0)
				{
					// Check if we have a labels array to resize.
					if (labelArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						labelArray = new string[value];
					}
					else
					{
						// Yes, we do, so resize it and copy the old labels.
						Array.Resize(ref labelArray, value);
					}

					// Check if we have an indexes array to resize.
					if (indexArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						indexArray = new int[value];
					}
					else
					{
						// Yes, we do, so resize it and copy the old indexes.
						Array.Resize(ref indexArray, value);
					}

					arrayLength = value;
				}
			}
		}

		/// <summary>
		///   Gets the array with the labels (C++ name is LabelArray)
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public string[] LabelArray
		{
			get
			{
				return labelArray;
			}
		}

		/// <summary>
		///   Gets the array with the indexes of the labels array above (C++ name is IndexArray)
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public int[] IndexArray
		{
			get
			{
				return indexArray;
			}
		}
	}

	/// <summary>
	///   Holds the values of a single status log device as it evolved over a period
	///   of time, if in fact it did.  If it was a one-time log (i.e. it was not
	///   updated with unique values as time progressed), then the length will be 1.
	///   It is known as CStatusLogAtPosition on the C++ side
	/// </summary>
	public class StatusLogAtPosition
	{
		/// <summary>Length of the values and RTs arrays</summary>
		private int arrayLength;

		/// <summary>Index of the status log item in the list of status logs</summary>
		private int atIndex;

		/// <summary>Array of RTs as the status log evolved during the run</summary>
		private double[] rtArray;

		/// <summary>Array of the values for the status log device, in time order</summary>
		private string[] valuesArray;

		/// <summary>
		///   Constructor
		/// </summary>
		public StatusLogAtPosition(int index, int length)
		{
			atIndex = index;
			Length = length;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public StatusLogAtPosition()
		{
			Length = 0;
			// -1 marks "no index yet"; the Index setter takes only values of zero or more, so -1
			// can't be set back.
			atIndex = -1;
		}

		/// <summary>
		///   Gets or sets the length of the values and RT arrays
		/// </summary>
		public int Length
		{
			get
			{
				return arrayLength;
			}

			// The RT and value arrays are resized together so entry i of each describes the same
			// point in time; negative lengths are ignored.
			set
			{
				// You can change the number of strings in the arrays but it must be >= 0.
				if (value >= 0)
				{
					// Check if we have an RT array to resize.
					if (rtArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						rtArray = new double[value];
					}
					else
					{
						// Yes, we do, so resize it and copy the old RTs.
						Array.Resize(ref rtArray, value);
					}

					// Check if we have a values array to resize.
					if (valuesArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						valuesArray = new string[value];
					}
					else
					{
						// Yes, we do, so resize it and copy the old values.
						Array.Resize(ref valuesArray, value);
					}

					arrayLength = value;
				}
			}
		}

		/// <summary>
		///   Gets or sets the index of the item in the list of status logs stored
		///   in the CStatusLogItems object on the C++ side (C++ name is index)
		/// </summary>
		public int Index
		{
			get
			{
				return atIndex;
			}

			set
			{
				// The Index must be a positive number
				if (value >= 0)
				{
					atIndex = value;
				}
			}
		}

		/// <summary>
		///   Gets the array of found RTs (C++ name is FoundRTArray)
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] FoundRTArray
		{
			get
			{
				return rtArray;
			}
		}

		/// <summary>
		///   Gets the array with the values for the logs (C++ name is ValuesArray)
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public string[] ValuesArray
		{
			get
			{
				return valuesArray;
			}
		}
	}

	/// <summary>
	///   An object that stores the a set of scan number dependents for a single scan. It is known as
	///   ScanDependentDetails on the C++ side
	/// </summary>
	public class ScanDependentDetails
	{
		private int _scanIndex;
		private string _filterString;
		private double[] _precursorArray;
		private double[] _isolationWidthArray;

		/// <summary>
		/// Initializes a new instance of the <see cref="ScanDependentDetails"/> class.
		/// </summary>
		/// <param name="scanIndex">Scan index.</param>
		/// <param name="filterString">The filter string.</param>
		/// <param name="precursorArray">Precursor array.</param>
		/// <param name="isolationWidthArray">Isolation width array.</param>
		public ScanDependentDetails(int scanIndex, string filterString, double[] precursorArray, double[] isolationWidthArray)
		{
			_scanIndex = scanIndex;
			_filterString = filterString;
			// The arrays are stored as given, not copied, so the caller and this object share
			// them.
			_precursorArray = precursorArray;
			_isolationWidthArray = isolationWidthArray;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public ScanDependentDetails()
		{
		}
		#region Public Properties
		/// <summary>
		/// Gets or sets the scan index.
		/// </summary>
		/// <value>The scan index.</value>
		public int ScanIndex
		{
			get { return _scanIndex; }
			set { _scanIndex = value; }
		}
		/// <summary>
		/// Gets or sets the filter string.
		/// </summary>
		/// <value>The filter string.</value>
		public string FilterString
		{ 
			get 
			{ 
				return _filterString; 
			}
			set 
			{
				_filterString = value ;
			}
		}
		/// <summary>
		/// Gets or sets the precursor array.
		/// </summary>
		/// <value>The precursor array.</value>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] PrecursorArray
		{
			get 
			{ 
				return _precursorArray; 
			}
			set 
			{ 
				_precursorArray = value; 
			}
		}
		/// <summary>
		/// Gets or sets the isolation width array.
		/// </summary>
		/// <value>The isolation width array.</value>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] IsolationWidthArray
		{ 
			get 
			{ 
				return _isolationWidthArray; 
			}
			set 
			{ 
				_isolationWidthArray = value; 
			}
		}
		#endregion
	}
	/// <summary>
	///   An object that stores the  detailsfor a single scan. It is known as
	///   ScanDependents on the C++ side
	/// </summary>
	public class ScanDependents
	{
		private RawFileClassification _type;
		private ScanDependentDetails[] _scanDependentDetailArray;

		/// <summary>
		/// Initializes a new instance of the <see cref="ScanDependents"/> class.
		/// </summary>
		/// <param name="type">The RawFileClassification <see cref="RawFileClassification"/></param>
		/// <param name="scanDependentDetailArray">The array of ScanDependentDetails.</param>
		public ScanDependents(RawFileClassification type, ScanDependentDetails[] scanDependentDetailArray)
		{
			_type = type;
			// The array is stored as given, not copied.
			_scanDependentDetailArray = scanDependentDetailArray;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public ScanDependents()
		{
		}
		#region Public Properties
		/// <summary>
		/// Gets or sets the type of the RawFileClassification <see cref="RawFileClassification"/> Enumeration.
		/// </summary>
		/// <value>The type of RawFileClassification <see cref="RawFileClassification"/></value>
		public RawFileClassification RawFileInstrumentType
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Gets or sets the scan dependent detail array.  It knows as ScanDependentDetailArray on the C++ side.
		/// </summary>
		/// <value>The scan dependent detail array <see cref="ScanDependentDetails"/>.</value>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public ScanDependentDetails[] ScanDependentDetailArray
		{
			get { return _scanDependentDetailArray; }
			set { _scanDependentDetailArray = value; }
		}
		#endregion
	}

	/// <summary>
	///   An object containing retrievals of chromatogram data.
	///   It is known as CChromatogramData on the C++ side
	/// </summary>
	public class ChromatogramData
	{
		private int chromCount;
		private double[][] positionsArray;
		private double[][] intensitiesArray;
		private int[][] scanNumbersArray;
		private double[][] basePeaksArray;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChromatogramData"/> class.
		/// </summary>
		/// <param name="chromatogramCount"></param>
		public ChromatogramData(int chromatogramCount)
		{
			// A negative count is ignored, which leaves all four outer arrays null.
			Length = chromatogramCount;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public ChromatogramData()
		{
			Length = 0;
		}

		/// <summary>
		/// Gets or sets the length.
		/// </summary>
		/// <value>The length.</value>
		public int Length
		{
			get
			{
				return chromCount;
			}

			// Negative counts are ignored. Growing gives every new slot an empty inner array so
			// GetReadingCount and SetReadingCount never see null; shrinking drops the trailing
			// chromatograms.
			set
			{
				// You can change the number of vaues in the arrays but it must be >= 0.
				if (value >= 0)
				{
					// Check if we have a positions array to resize.
					if (positionsArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						positionsArray = new double[value][];
					}
					else
					{
						// Yes, we do, so resize it, initializing the new values with the old ones.
						Array.Resize(ref positionsArray, value);
					}

					// Initialize the new arrays
					for (int i = chromCount; i < value; ++i)
					{
						positionsArray[i] = new double[0];
					}

					// Check if we have an intensities array to resuze.
					if (intensitiesArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						intensitiesArray = new double[value][];
					}
					else
					{
						// Yes, we do, so resize it, initializing the new values with the old ones.
						Array.Resize(ref intensitiesArray, value);
					}

					// Initialize the new arrays
					for (int i = chromCount; i < value; ++i)
					{
						intensitiesArray[i] = new double[0];
					}

					// Check if we have a base peak intensities array to resize.
					if (basePeaksArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						basePeaksArray = new double[value][];
					}
					else
					{
						// Yes, we do, so resize it, initializing the new values with the old ones.
						Array.Resize(ref basePeaksArray, value);
					}

					// Initialize the new arrays
					for (int i = chromCount; i < value; ++i)
					{
						basePeaksArray[i] = new double[0];
					}

					// Check if we have a scan numbers array to resize.
					if (scanNumbersArray == null)
					{
						// No, we don't, so create a new buffer and set the length.
						scanNumbersArray = new int[value][];
					}
					else
					{
						// Yes, we do, so resize it, initializing the new values with the old ones.
						Array.Resize(ref scanNumbersArray, value);
					}

					// Initialize the new arrays
					for (int i = chromCount; i < value; ++i)
					{
						scanNumbersArray[i] = new int[0];
					}

					// This is the  recorded length
					chromCount = value;
				}
			}
		}

		/// <summary>
		///   Gets the number of reading in the given field
		/// </summary>
		/// <param name="chromatogramIndex">Index of the chromatogram.</param>
		/// <returns>the number of elements in the given chromatogram</returns>
		public int GetReadingCount(int chromatogramIndex)
		{
			if ((chromatogramIndex >= 0) && (chromatogramIndex < chromCount))
			{
				// The positions array stands for all four; SetReadingCount keeps them the same
				// length.
				return positionsArray[chromatogramIndex].Length;
			}

			// This is an invalid chromatogram index array
			return (-1);
		}

		/// <summary>
		///   Sets the number of reading in the given chromatograms.  (C++ name is SetReadingCount)
		/// </summary>
		/// <param name="chromatogramIndex">index of the chromatogram to set</param>
		/// <param name="readingCount">length to set it to</param>
		/// <returns>success of this setting</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetReadingCount(int chromatogramIndex, int readingCount)
		{
			// The chromatogramIndex must fall within the bounds of the arrays
			if ((chromatogramIndex >= 0) && (chromatogramIndex < chromCount) && (readingCount >= 0))
			{
				Array.Resize(ref positionsArray[chromatogramIndex], readingCount);
				Array.Resize(ref intensitiesArray[chromatogramIndex], readingCount);
				Array.Resize(ref scanNumbersArray[chromatogramIndex], readingCount);
				Array.Resize(ref basePeaksArray[chromatogramIndex], readingCount);

				return true;
			}

			// Wasn't done
			return false;
		}

		/// <summary>
		///   Gets the chromatogram positions, by chromatogram index (C++ name is PositionsArray).
		///   Usually these correspond to mass, time, or wavelength.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[][] PositionsArray
		{
			get
			{
				return positionsArray;
			}
		}

		/// <summary>
		///   Gets the chromatogram intensities, by chromatogram index (C++ name is IntensitiesArray).
		///   The intensities array usually represent ion or transition intensities
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[][] IntensitiesArray
		{
			get
			{
				return intensitiesArray;
			}
		}

		/// <summary>
		///   Gets the chromatogram base peaks, by chromatogram index (C++ name is BasePeaksArray).
		///   These are thoe base peak intensities, which usually correspond to the positions arrays.
		///   Not all data types provide base peak intensiities (e.g. wavelength data).
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[][] BasePeaksArray
		{
			get
			{
				return basePeaksArray;
			}
		}

		/// <summary>
		///   Gets the chromatogram scan numbers, by chromatogram index (C++ name is ScanNumbersArray).
		///   This is an array of the scan numbers related to each reading (may be 0).
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public int[][] ScanNumbersArray
		{
			get
			{
				return scanNumbersArray;
			}
		}
	}

	/// <summary>
	///   Data describing a single error log item.  It is known as CErrorLogItemData on the C++ side
	/// </summary>
	public class ErrorLogItemData
	{
		/// <summary>Holds the error text</summary>
		private string errorText;

		/// <summary>Holds the RT if known</summary>
		private double rt;

		/// <summary>
		///   Constructor
		/// </summary>
		public ErrorLogItemData(double foundRT, string error)
		{
			// An RT of zero or less is not stored, so rt stays at its default of 0.
			if (foundRT > 0)
			{
				rt = foundRT;
			}

			if (error != null)
			{
				errorText = error;
			}
			else
			{
				// A null error is stored as an empty string, so ErrorText is never null.
				errorText = "";
			}
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public ErrorLogItemData()
		{
			errorText = "";
		}

		/// <summary>
		///   Gets or sets the retention time (RT) for the log (C++ name is rt)
		/// </summary>
		public double RT
		{
			get
			{
				return rt;
			}

			set
			{
				// The RT must be a positive number
				if (value > 0)
				{
					rt = value;
				}
			}
		}

		/// <summary>
		///   Gets or sets the error text  (C++ name is szErrorText[MAX_SCAN_ERROR_MESSAGE])
		/// </summary>
		public string ErrorText
		{
			get
			{
				return errorText;
			}

			set
			{
				// A null text is stored as an empty string
				if (value != null)
				{
					errorText = value;
				}
				else
				{
					errorText = "";
				}
			}
		}
	}

	/// <summary>
	///   Class that returns info about the instrument type.  It is
	///   provided on the IXFileInfo interface, and is used to identify
	///   a specific instrument type, as well as an index to the
	///   instrument methods available.  It is known as CInstrumentTypeInfo on the C++ side
	/// </summary>
	public class InstrumentTypeInfo
	{
		private InstrumentType instrumentType;
		private int instrumentIndex;

		/// <summary>
		///   Constructor
		/// </summary>
		public InstrumentTypeInfo(InstrumentType type, int index)
		{
			instrumentType = type;

			// A negative index is not stored, so Index stays at its default of 0, not the -1 the
			// default constructor uses.
			if (index >= 0)
			{
				instrumentIndex = index;
			}
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public InstrumentTypeInfo()
		{
			// None with -1 marks an instrument that has not been identified.
			instrumentType = InstrumentType.None;
			instrumentIndex = -1;
		}

		/// <summary>
		///   Gets or sets the instrument type (C++ name is Type)
		/// </summary>
		public InstrumentType Type
		{
			get
			{
				return instrumentType;
			}

			set
			{
				instrumentType = value;
			}
		}

		/// <summary>
		///   Gets or sets the instrument index (C++ name is Index)
		/// </summary>
		public int Index
		{
			get
			{
				return instrumentIndex;
			}

			set
			{
				// The Index must be a positive number
				if (value >= 0)
				{
					instrumentIndex = value;
				}
			}
		}
	}

	/// <summary>
	///   Defines the mass spectrometer scan event structures.
	///   This contains the details for a single mass spectrometer scan event/profile.
	///   It was originally known as CMSScanEvents on the C++ side
	///   (see also <seealso cref="ScanEvent"/>)
	/// </summary>
	public class MsScanEvents : IDisposable
	{
		/// <summary>Pointer to a native C++ CMSScanEvents object</summary>
		private unsafe CMSScanEvents* m_pMsScanEvents;

		/// <summary>Flag that shows that we created the scan events</summary>
		private bool createdScanEvents;

		/// <summary>
		///   Constructor (C++ name CMSScanEvents)
		/// </summary>
		public unsafe MsScanEvents()
		{
			// Native storage is allocated first and then constructed in place; if construction
			// throws, gcFlag stays false and the finally block frees the raw block so it is not
			// leaked.
			CMSScanEvents* pNativeMemoryRequested = (CMSScanEvents*)Module1.@new(76u);
			bool gcFlag = false;
			CMSScanEvents* result;
			try
			{
				if (pNativeMemoryRequested != null)
				{
					result = Module1.CMSScanEvents_Construct(pNativeMemoryRequested);
				}
				else
				{
					result = null;
				}

				// Reached only when construction did not throw, which hands ownership of the block
				// to this object and stops the finally block from freeing it.
				gcFlag = true;
			}
			finally
			{
				if (!gcFlag)
				{
					Module1.delete((void*)pNativeMemoryRequested);
				}
			}
			m_pMsScanEvents = result;
			// Marks this object as the owner, so Close, Dispose and the finalizer destroy and free
			// the native object.
			createdScanEvents = true;
		}

		/// <summary>
		///   Internal constructor for other classes
		/// </summary>
		internal unsafe MsScanEvents(CVirtualMS* virtualMs)
		{
			// The pointer is borrowed from the CVirtualMS object; createdScanEvents stays false so
			// this wrapper never destroys or frees it.
			m_pMsScanEvents = Module1.CVirtualMS_GetScanEvents(virtualMs);
			createdScanEvents = false;
		}

		/// <summary>
		///   Destroys the underlying CMSScanEvents object if we created it
		/// </summary>
		~MsScanEvents()
		{
			Dispose(false);
		}

		/// <summary>
		///   Releases the native memory used by the object under managed control
		/// </summary>
		private unsafe void ReleaseScanEvents()
		{
			CMSScanEvents* scanEvents = m_pMsScanEvents;
			if (scanEvents != null)
			{
				if (createdScanEvents)
				{
					// Runs the native destructor before releasing the raw memory; both steps
					// happen only for objects this wrapper created.
					Module1.CMSScanEvents_Destroy(scanEvents);
					Module1.delete((void*)scanEvents);
				}
				// Cleared even for borrowed pointers, so later calls see null and return their
				// fallback values instead of touching the native object.
				m_pMsScanEvents = null;
			}
		}

		/// <summary>
		///   Property that returns a pointer to a C++ CMSScanEvents object
		/// </summary>
		public static unsafe implicit operator CMSScanEvents*(MsScanEvents msEvents)
		{
			// Returns null after Close or Dispose; callers must not keep this pointer past the
			// lifetime of the wrapper.
			return msEvents.m_pMsScanEvents;
		}

		/// <summary>
		///   Gets or sets the number of mass spectrometer segments
		/// </summary>
		public unsafe int Segments
		{
			get
			{
				CMSScanEvents* scanEvents = m_pMsScanEvents;
				if (scanEvents == null)
				{
					// -1 signals a closed or never-created native object, as opposed to a real
					// segment count.
					return -1;
				}
				return Module1.CMSScanEvents_GetSegmentCount(scanEvents);
			}
			set
			{
				CMSScanEvents* scanEvents = m_pMsScanEvents;
				if (scanEvents != null)
				{
					Module1.CMSScanEvents_SetSegmentCount(scanEvents, value);
				}
			}
		}

		/// <summary>
		///   Gets the size of the given segment
		/// </summary>
		/// <param name="segment"></param>
		/// <returns></returns>
		public unsafe int SegmentSize(int segment)
		{
			CMSScanEvents* scanEvents = m_pMsScanEvents;
			if (scanEvents == null)
			{
				return -1;
			}
			// Only the upper bound is checked here; the segment number is passed to the native
			// call as given.
			if (segment < Module1.CMSScanEvents_GetSegmentCount(scanEvents))
			{
				return Module1.CArrMSScanEvents_GetCount(Module1.CMSScanEvents_GetSegment(m_pMsScanEvents, segment));
			}
			return -1;
		}

		/// <summary>
		///   Gets the scan event for the given segment and event
		/// </summary>
		/// <param name="segment"></param>
		/// <param name="eventNumber"></param>
		/// <returns></returns>
		public unsafe ScanEvent Event(int segment, int eventNumber)
		{
			CMSScanEvents* scanEvents = m_pMsScanEvents;
			if (scanEvents == null)
			{
				return null;
			}
			if (segment < Module1.CMSScanEvents_GetSegmentCount(scanEvents))
			{
				CArrMSScanEvents* segmentEvents = Module1.CMSScanEvents_GetSegment(m_pMsScanEvents, segment);
				// Only the upper bound of the event number is checked before the event is wrapped.
				if (eventNumber < Module1.CArrMSScanEvents_GetCount(segmentEvents))
				{
					return new ScanEvent(Module1.CArrMSScanEvents_GetEvent(segmentEvents, eventNumber));
				}
			}
			return null;
		}

		/// <summary>
		///   Gets the number of scan profiles that have been stored here
		/// </summary>
		public unsafe int ScanEvents
		{
			get
			{
				CMSScanEvents* scanEvents = m_pMsScanEvents;
				if (scanEvents == null)
				{
					return -1;
				}
				return Module1.CMSScanEvents_GetEventCount(scanEvents);
			}
		}

		/// <summary>
		///   This method modifies a specific scan event
		/// </summary>
		/// <param name="scanEvent">scan event to modify</param>
		/// <param name="eventNum">index of scan event</param>
		/// <param name="recordEventNumInScanEvent">whether to write to both the list and scan event</param>
		public unsafe void Insert(ScanEvent scanEvent, int eventNum, [MarshalAs(UnmanagedType.U1)] bool recordEventNumInScanEvent)
		{
			if (m_pMsScanEvents != null && scanEvent != null)
			{
				// A temporary native scan event is built from the managed one and handed to the
				// native insert; it is destroyed and freed after the call on every path that gets
				// past construction.
				CScanEvent* sourceScanEvent = (CScanEvent*)Module1.@new(260u);
				bool gcFlag = false;
				CScanEvent* nativeScanEvent;
				try
				{
					if (sourceScanEvent != null)
					{
						nativeScanEvent = Module1.CScanEvent_Construct(sourceScanEvent);
					}
					else
					{
						nativeScanEvent = null;
					}

					// If construction threw, the finally block has freed the raw block and the
					// exception leaves before the temporary is used.
					gcFlag = true;
				}
				finally
				{
					if (!gcFlag)
					{
						Module1.delete((void*)sourceScanEvent);
					}
				}
				scanEvent.ToCScanEvent(nativeScanEvent);
				// The managed flag is turned into 0 or 1 because the native call takes an integer
				// flag.
				Module1.CMSScanEvents_SetEvent(m_pMsScanEvents, nativeScanEvent, eventNum, recordEventNumInScanEvent ? 1 : 0);
				if (nativeScanEvent != null)
				{
					// The temporary is released after the insert, so the native insert must not
					// keep this pointer.
					Module1.CScanEvent_Destroy(nativeScanEvent);
					Module1.delete((void*)nativeScanEvent);
				}
			}
		}

		/// <summary>
		///   Gets or sets the scan event with the given index
		/// </summary>
		public unsafe ScanEvent this[int index]
		{
			get
			{
				CMSScanEvents* scanEvents = m_pMsScanEvents;
				if (scanEvents == null)
				{
					return null;
				}
				// The index is passed to the native call without a bounds check.
				return new ScanEvent(Module1.CMSScanEvents_GetEvent(scanEvents, index));
			}
			set
			{
				// Assigning by index inserts at that index without recording the event number in
				// the scan event.
				Insert(value, index, false);
			}
		}

		/// <summary>
		///   Closes this object and destroys the underlying CMSScanEvents object if we created it
		/// </summary>
		public unsafe void Close()
		{
			CMSScanEvents* scanEvents = m_pMsScanEvents;
			if (scanEvents != null)
			{
				if (createdScanEvents)
				{
					Module1.CMSScanEvents_Destroy(scanEvents);
					Module1.delete((void*)scanEvents);
				}
				m_pMsScanEvents = null;
			}
		}

		/// <summary>
		///   General dispose method provided for easy creation of Disposable objects.
		/// </summary>
		/// <param name="disposing">True if we are in the process of disposing this object</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// An explicit Dispose releases the native object right away; the finalizer path goes
			// through ReleaseScanEvents, which does the same steps.
			if (disposing)
			{
				CMSScanEvents* scanEvents = m_pMsScanEvents;
				if (scanEvents != null)
				{
					if (createdScanEvents)
					{
						Module1.CMSScanEvents_Destroy(scanEvents);
						Module1.delete((void*)scanEvents);
					}
					m_pMsScanEvents = null;
				}
			}
			else
			{
				ReleaseScanEvents();
			}
		}

		/// <summary>
		///   Public dispose method
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// The native object is already released, so the finalizer does not need to run.
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	///   Class equivalent to the C++ CInstID class.  It was formerly known as CInstID
	/// </summary>
	public class InstID : IDisposable
	{
		/// <summary>Pointer to a native C++ CInstID object</summary>
		private unsafe CInstID* m_pInstId;

		/// <summary>
		///   Constructor
		/// </summary>
		public unsafe InstID()
		{
			// Allocation and in-place construction use the same guarded pattern as MsScanEvents;
			// the raw block is freed only if construction throws.
			CInstID* pNativeMemoryRequested = (CInstID*)Module1.@new(112u);
			bool gcFlag = false;
			CInstID* result;
			try
			{
				if (pNativeMemoryRequested != null)
				{
					result = Module1.CInstID_Construct(pNativeMemoryRequested);
				}
				else
				{
					result = null;
				}

				gcFlag = true;
			}
			finally
			{
				if (!gcFlag)
				{
					Module1.delete((void*)pNativeMemoryRequested);
				}
			}
			m_pInstId = result;
		}

		/// <summary>
		///   Internal constructor for other classes
		/// </summary>
		/// <param name="pInstId">pointer to another C++ CInstID object</param>
		internal unsafe InstID(CInstID* pInstId)
		{
			// Builds a separate native copy from the given CInstID, so this wrapper always owns
			// its pointer and the source stays owned by the caller.
			CInstID* pNativeMemoryRequested = (CInstID*)Module1.@new(112u);
			bool gcFlag = false;
			CInstID* result;
			try
			{
				if (pNativeMemoryRequested != null)
				{
					result = Module1.CInstID_CopyConstruct(pNativeMemoryRequested, pInstId);
				}
				else
				{
					result = null;
				}

				gcFlag = true;
			}
			finally
			{
				if (!gcFlag)
				{
					Module1.delete((void*)pNativeMemoryRequested);
				}
			}
			m_pInstId = result;
		}

		/// <summary>
		///   Frees the native memory used by the unmanaged object
		/// </summary>
		~InstID()
		{
			Dispose(false);
		}

		/// <summary>
		///   Releases the native memory used by this unmanaged object
		/// </summary>
		private unsafe void ReleaseInstId()
		{
			CInstID* instId = m_pInstId;
			if (instId != null)
			{
				// Every InstID owns its native object, so release always destroys it and frees the
				// memory.
				Module1.CInstID_Destroy(instId);
				Module1.delete((void*)instId);
				m_pInstId = null;
			}
		}

		/// <summary>
		///   Property that returns a pointer to a C++ CInstID object
		/// </summary>
		public static unsafe implicit operator CInstID*(InstID instID)
		{
			return instID.m_pInstId;
		}

		/// <summary>
		///   Gets or sets the number of channel labels for this instrument
		/// </summary>
		public unsafe int ChannelLabels
		{
			get
			{
				CInstID* instId = m_pInstId;
				if (instId != null)
				{
					return Module1.getInstIDInstrumentChannelLabelLength(instId);
				}
				return -1;
			}
			set
			{
				CInstID* instId = m_pInstId;
				if (instId != null)
				{
					// The count is narrowed to short for the native call; values outside the short
					// range wrap.
					Module1.setInstIDInstrumentChannelLabelLength(instId, (short)value);
				}
			}
		}

		/// <summary>
		///   Gets the label for the given channel/label
		/// </summary>
		/// <param name="index">channel/label index</param>
		/// <returns>the name of the label</returns>
		public unsafe string ChannelLabel(int index)
		{
			CInstID* instId = m_pInstId;
			if (instId != null)
			{
				// The index is narrowed to short, and the native string is copied into a managed
				// string.
				return new string(Module1.GetString16(Module1.getInstIDInstrumentChannelLabel(instId, (short)index)));
			}
			// A released wrapper gives null, not an empty label.
			return null;
		}

		/// <summary>
		///   Gets or sets the validity status of this instrument
		/// </summary>
		public unsafe bool IsValid
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				CInstID* instId = m_pInstId;
				if (instId != null)
				{
					// The managed bool is passed as 0 or 1 because the native setter takes an
					// integer.
					Module1.CInstID_SetValid(instId, value ? 1 : 0);
				}
			}
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				CInstID* instId = m_pInstId;
				if (instId != null)
				{
					return Module1.CInstID_GetValid(instId) != 0;
				}
				return false;
			}
		}

		/// <summary>
		///   Gets or sets the absorbance units
		/// </summary>
		public unsafe AbsorbanceUnit AbsorbanceUnits
		{
			get
			{
				CInstID* instId = m_pInstId;
				if (instId != null)
				{
					// The native value comes back as the managed enum, so both enums must keep
					// matching numeric values.
					return Module1.CInstID_GetAbsorbanceUnit(instId);
				}
				// A released wrapper reports Unknown instead of failing.
				return AbsorbanceUnit.Unknown;
			}
			set
			{
				CInstID* instId = m_pInstId;
				if (instId != null)
				{
					// The managed enum is cast to the native enum by numeric value.
					Module1.CInstID_SetAbsorbanceUnit(instId, (enumAbsorbanceUnits)value);
				}
			}
		}

		/// <summary>
		///   General dispose method provided for easy creation of Disposable objects.
		/// </summary>
		/// <param name="disposing">True if we are in the process of disposing this object</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths run the same destroy-then-free steps; the pointer is cleared so a second
			// call does nothing.
			if (disposing)
			{
				CInstID* instId = m_pInstId;
				if (instId != null)
				{
					Module1.CInstID_Destroy(instId);
					Module1.delete((void*)instId);
					m_pInstId = null;
				}
			}
			else
			{
				ReleaseInstId();
			}
		}

		/// <summary>
		///   Public dispose method
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Stops the finalizer from running a second release once the native object is gone.
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	///   An object representing the table layout.  This is comparable to the C++ CGenericDataItem class
	/// </summary>
	public class GenericDataItem : IDisposable
	{
		/// <summary>Pointer to a native C++ CGenericDataItem object</summary>
		private unsafe CGenericDataItem* m_pGenericDataItem;

		/// <summary>
		///   Frees the native memory used by the unmanaged object
		/// </summary>
		~GenericDataItem()
		{
			Dispose(false);
		}

		/// <summary>
		///   Releases the native memory used by the unmanaged object
		/// </summary>
		private unsafe void ReleaseGenericDataItem()
		{
			CGenericDataItem* dataItem = m_pGenericDataItem;
			if (dataItem != null)
			{
				// Always owns its pointer: both constructors allocate a fresh native item.
				Module1.CGenericDataItem_Destroy(dataItem);
				Module1.delete((void*)dataItem);
			}
			// Cleared after release so a repeated Dispose does not free the memory twice.
			m_pGenericDataItem = null;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		/// <param name="initArg">Source of initialization (of class CGenericDataItem)</param>
		public unsafe GenericDataItem(CGenericDataItem* initArg)
		{
			// Copy-constructs a new native item from initArg, so this wrapper owns its own copy
			// and never takes ownership of initArg.
			CGenericDataItem* pNativeMemoryRequested = (CGenericDataItem*)Module1.@new(40u);
			bool gcFlag = false;
			CGenericDataItem* result;
			try
			{
				if (pNativeMemoryRequested != null)
				{
					result = Module1.CGenericDataItem_CopyConstruct(pNativeMemoryRequested, initArg);
				}
				else
				{
					result = null;
				}

				gcFlag = true;
			}
			finally
			{
				if (!gcFlag)
				{
					Module1.delete((void*)pNativeMemoryRequested);
				}
			}
			m_pGenericDataItem = result;
		}

		/// <summary>
		///   Default constructor
		/// </summary>
		public unsafe GenericDataItem()
		{
			CGenericDataItem* pNativeMemoryRequested = (CGenericDataItem*)Module1.@new(40u);
			bool gcFlag = false;
			CGenericDataItem* result;
			try
			{
				if (pNativeMemoryRequested != null)
				{
					result = Module1.CGenericDataItem_Construct(pNativeMemoryRequested);
				}
				else
				{
					result = null;
				}

				gcFlag = true;
			}
			finally
			{
				if (!gcFlag)
				{
					Module1.delete((void*)pNativeMemoryRequested);
				}
			}
			m_pGenericDataItem = result;
		}

		/// <summary>
		///   Gets or sets the item's label (the name of the column)
		/// </summary>
		public unsafe string Label
		{
			get
			{
				// The native label is UTF-16 text owned by the item; it is copied into a managed
				// string.
				return new string(Module1.CGenericDataItem_GetLabel(m_pGenericDataItem));
			}
			set
			{
				// The unmanaged copy is freed right after the call, so the native side must copy
				// the text.
				IntPtr labelText = Marshal.StringToHGlobalUni(value);
				Module1.CGenericDataItem_SetLabel(m_pGenericDataItem, (char*)labelText.ToPointer());
				Marshal.FreeHGlobal(labelText);
			}
		}

		/// <summary>
		///   Gets or sets the item's data type
		/// </summary>
		public unsafe GenericDataTypes DataType
		{
			get
			{
				// There is no null check; using these properties after Dispose passes a null
				// pointer to the native call.
				return Module1.CGenericDataItem_GetDataType(m_pGenericDataItem);
			}
			set
			{
				Module1.CGenericDataItem_SetDataType(m_pGenericDataItem, (eGenericDataTypes)value);
			}
		}

		/// <summary>
		///   Determines whether the item's data type is of the given type
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsDataType(GenericDataTypes isType)
		{
			// Compared as integers because the managed and native type enums are kept in step by
			// value.
			return (int)Module1.CGenericDataItem_GetDataType(m_pGenericDataItem) == (int)isType;
		}

		/// <summary>
		///   Gets or sets the number of bytes for string storage/precision for floating point
		///   values.  This includes an implied null terminating byte for strings.
		/// </summary>
		/// <remarks>
		///   For strings, this field is filled by the file reader since it knows the char size of the
		///   string.  The string constructor is responsible for for writing the
		///   correct value if it doesn't match the length of the string.
		///
		///   For floating  pointer values, a _single and _scientific takes this field to
		///   determine the number of significant digits in the print string, _single defaulting
		///   to FLT_DIG for floats and DBL_DIG for doubles.  If _scientific, the exponent is printed,
		///   taking another 3 characters, but is not counted in the size of the field passed in tothe file writer.
		///
		///   For missing values of _double data type, the writer also needs to know the number of decimal
		///   points in the original data, which can be determined from the precision.
		/// </remarks>
		public unsafe uint StringLengthOrPrecision
		{
			get
			{
				return Module1.CGenericDataItem_GetPrecision(m_pGenericDataItem);
			}
			set
			{
				Module1.CGenericDataItem_SetPrecision(m_pGenericDataItem, value);
			}
		}

		/// <summary>
		///   Gets or sets whether to print in scientific notation.  This may apply to strings too,
		///   whose length can be capped by leftover bytes in the buffer smaller than string length.
		/// </summary>
		public unsafe bool IsScientificNotation
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// The native setter takes an integer flag, so the bool is turned into 0 or 1.
				Module1.setFloatDataIsSci(m_pGenericDataItem, value ? 1 : 0);
			}
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.getFloatDataIsSci(m_pGenericDataItem) != 0;
			}
		}

		/// <summary>
		///   Gets the number of bytes by data type.  Zero for eData_Label and UzUnknown.
		/// </summary>
		public unsafe int ItemSizeInBytes
		{
			get
			{
				return Module1.CGenericDataItem_GetSize(m_pGenericDataItem);
			}
		}

		/// <summary>
		///   General dispose method provided for easy creation of Disposable objects.
		/// </summary>
		/// <param name="disposing">True if we are in the process of disposing this object</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths destroy and free the native item, then clear the pointer so repeated
			// calls do nothing.
			if (disposing)
			{
				CGenericDataItem* dataItem = m_pGenericDataItem;
				if (dataItem != null)
				{
					Module1.CGenericDataItem_Destroy(dataItem);
					Module1.delete((void*)dataItem);
				}
				m_pGenericDataItem = null;
			}
			else
			{
				ReleaseGenericDataItem();
			}
		}

		/// <summary>
		///   Public dispose method
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// The native item is already released, so the finalizer would have no work to do.
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	///   An object storing a series of header labels and types that correspond to successive
	///   reads and writes of table rows in the data.  This is comparable to the C++ class CGenericDataHeader
	/// </summary>
	public partial class GenericDataHeader : IDisposable
	{
		/// <summary>
		///   Pointer to a native C++ CGenericDataHeader object
		/// </summary>
		private unsafe CGenericDataHeader* m_pGenericDataHeader;

		/// <summary>
		///   Frees the native memory used by the unmanaged object
		/// </summary>
		~GenericDataHeader()
		{
			Dispose(false);
		}

		/// <summary>
		///   Frees the native memory used by the unmanaged object
		/// </summary>
		private unsafe void ReleaseGenericDataHeader()
		{
			CGenericDataHeader* dataHeader = m_pGenericDataHeader;
			if (dataHeader != null)
			{
				// Runs the native destructor before freeing the memory, and clears the pointer so
				// the release cannot run twice.
				Module1.CGenericDataHeader_Destroy(dataHeader);
				Module1.delete((void*)dataHeader);
				m_pGenericDataHeader = null;
			}
		}

		/// <summary>
		///   Sets the header equal to that of another header
		/// </summary>
		/// <param name="source">header to duplicate</param>
		internal unsafe void CopyFrom(CGenericDataHeader* source)
		{
			// Copies into the native header this wrapper already owns; source is only read and
			// stays owned by the caller.
			Module1.CGenericDataHeader_Assign(m_pGenericDataHeader, source);
		}

		/// <summary>
		///   Property that returns a pointer to a C++ CGenericDataHeader object
		/// </summary>
		public static unsafe implicit operator CGenericDataHeader*(GenericDataHeader dataHeaderManage)
		{
			// Returns null after Close or Dispose.
			return dataHeaderManage.m_pGenericDataHeader;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public unsafe GenericDataHeader()
		{
			// Uses the same guarded allocate-then-construct pattern; the raw block is freed only
			// if the native constructor throws.
			CGenericDataHeader* pNativeMemoryRequested = (CGenericDataHeader*)Module1.@new(76u);
			bool gcFlag = false;
			CGenericDataHeader* result;
			try
			{
				if (pNativeMemoryRequested != null)
				{
					result = Module1.CGenericDataHeader_Construct(pNativeMemoryRequested);
				}
				else
				{
					result = null;
				}

				gcFlag = true;
			}
			finally
			{
				if (!gcFlag)
				{
					Module1.delete((void*)pNativeMemoryRequested);
				}
			}
			m_pGenericDataHeader = result;
		}

		/// <summary>
		///   A header object acting like an indexable array
		/// </summary>
		public unsafe GenericDataItem this[int index]
		{
			get
			{
				CGenericDataHeader* dataHeader = m_pGenericDataHeader;
				if (dataHeader == null)
				{
					return null;
				}
				// Each read wraps a new native copy of the item, so changing the returned object
				// does not change the header; assign through the setter to store a change.
				return new GenericDataItem(Module1.CGenericDataHeader_GetItem(dataHeader, index));
			}
			set
			{
				// Copies the fields out of the given item into the header slot. A null value
				// throws here, and the item object is not kept by the header.
				ItemData(index, value.Label, value.DataType, (int)value.StringLengthOrPrecision, value.IsScientificNotation);
			}
		}

		/// <summary>
		///   Gets or sets the number of items reported
		/// </summary>
		public unsafe int Fields
		{
			get
			{
				CGenericDataHeader* dataHeader = m_pGenericDataHeader;
				if (dataHeader == null)
				{
					// -1 marks a released header, as opposed to a header with zero fields.
					return -1;
				}
				return Module1.getNumberFields(dataHeader);
			}
			set
			{
				CGenericDataHeader* dataHeader = m_pGenericDataHeader;
				if (dataHeader != null)
				{
					Module1.setNumberFields(dataHeader, value);
				}
			}
		}

		/// <summary>
		///   Sets the C++ object's internal variables for the columns being
		///   sent into or out of a generic data record set
		/// </summary>
		/// <param name="itemIndex">element in the table row</param>
		/// <param name="label">name of the column</param>
		/// <param name="type">type being transferred for tihs column</param>
		/// <param name="stringLengthOrPrecision">maximum length of a string item in bytes which includes the implied terminating zero, or precision for a double value</param>
		public void ItemData(int itemIndex, string label, GenericDataTypes type, int stringLengthOrPrecision)
		{
			// The short overload always stores the item with scientific notation turned off.
			this.ItemData(itemIndex, label, type, stringLengthOrPrecision, false);
		}

		/// <summary>
		///   Sets the C++ object's internal variables for the columns being
		///   sent into or out of a generic data record set
		/// </summary>
		/// <param name="itemIndex">element in the table row</param>
		/// <param name="label">name of the column</param>
		/// <param name="type">type being transferred for tihs column</param>
		/// <param name="stringLengthOrPrecision">maximum length of a string item in bytes which includes the implied terminating zero, or precision for a double value</param>
		/// <param name="isScientificNotation">whether a floating point value is printed in scientific notation</param>
		public unsafe void ItemData(int itemIndex, string label, GenericDataTypes type, int stringLengthOrPrecision, [MarshalAs(UnmanagedType.U1)] bool isScientificNotation)
		{
			CGenericDataHeader* dataHeader = m_pGenericDataHeader;
			if (dataHeader != null)
			{
				// The header's own item is changed in place; the index is passed on without a
				// bounds check, so Fields must be set first.
				CGenericDataItem* dataItem = Module1.CGenericDataHeader_GetItem(dataHeader, itemIndex);
				IntPtr labelText = Marshal.StringToHGlobalUni(label);
				Module1.CGenericDataItem_SetLabel(dataItem, (char*)labelText.ToPointer());
				Marshal.FreeHGlobal(labelText);
				// The managed type is cast to the native enum by numeric value.
				Module1.CGenericDataItem_SetDataType(dataItem, (eGenericDataTypes)type);
				Module1.CGenericDataItem_SetPrecision(dataItem, (uint)stringLengthOrPrecision);
				Module1.setFloatDataIsSci(dataItem, isScientificNotation ? 1 : 0);
			}
		}

		/// <summary>
		///   Calculates the buffer size needed to store all data based on the header
		///   data sizes, or returns -1 if any element has an unknown size
		/// </summary>
		/// <returns></returns>
		public unsafe int CalcBufferSize()
		{
			CGenericDataHeader* dataHeader = m_pGenericDataHeader;
			if (dataHeader == null)
			{
				// -1 is used both for a released header and for a header with an item of unknown
				// size.
				return -1;
			}
			return Module1.CGenericDataHeader_GetRecordSize(dataHeader);
		}

		/// <summary>
		///   calculates the buffer index of the given index
		/// </summary>
		/// <param name="index">element index</param>
		/// <returns>start of that element in the buffer, or -1 if unknown size</returns>
		public unsafe int ItemBufferOffset(int index)
		{
			CGenericDataHeader* dataHeader = m_pGenericDataHeader;
			if (dataHeader == null)
			{
				return -1;
			}
			return Module1.CGenericDataHeader_GetFieldOffset(dataHeader, index);
		}

		/// <summary>
		///   Closes this object and destroys the underlying CGenericDataHeader object
		/// </summary>
		public unsafe void Close()
		{
			// Close and Dispose run the same release steps; after either one, indexers and Fields
			// fall back to null or -1.
			CGenericDataHeader* dataHeader = m_pGenericDataHeader;
			if (dataHeader != null)
			{
				Module1.CGenericDataHeader_Destroy(dataHeader);
				Module1.delete((void*)dataHeader);
				m_pGenericDataHeader = null;
			}
		}

		/// <summary>
		///   General dispose method provided for easy creation of Disposable objects.
		/// </summary>
		/// <param name="disposing">True if we are in the process of disposing this object</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths destroy the native header and clear the pointer, so a later Close or
			// Dispose does nothing.
			if (disposing)
			{
				CGenericDataHeader* dataHeader = m_pGenericDataHeader;
				if (dataHeader != null)
				{
					Module1.CGenericDataHeader_Destroy(dataHeader);
					Module1.delete((void*)dataHeader);
					m_pGenericDataHeader = null;
				}
			}
			else
			{
				ReleaseGenericDataHeader();
			}
		}

		/// <summary>
		///   Public dispose method
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// The header is already released, so the finalizer is not needed.
			GC.SuppressFinalize(this);
		}
	}
}
