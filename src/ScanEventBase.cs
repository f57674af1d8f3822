/*
 * Holds the settings that describe a kind of scan, each as a plain get/set pair with no checks,
 * plus three groups of arrays. Eight per-precursor arrays are resized together by MassCount; the
 * mass range array and the source fragmentation value array each have their own count. Only the
 * count setters resize arrays, and the constructor and Clone build every array, so the eight
 * precursor arrays always share one length, which MassCount reads from the mass array. Subclasses
 * hear of each resize through the two virtual hooks, called after the arrays change. Clone copies
 * every array, so a copy can be resized or edited without touching the original.
 */
using System;

namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// Settings shared by a scan event (ScanEvent) and a scan filter (ScanFilter): the scan type,
	/// its option flags, the precursor list, the mass ranges and the source fragmentation values.
	/// A new object has every setting at Any and empty arrays. Arrays are indexed from 0; an
	/// out-of-range Get returns the default value and an out-of-range Set returns false and
	/// stores nothing.
	/// </summary>
	[Serializable]
	public abstract class ScanEventBase
	{
		private MassAnalyzerType massAnalyzer;

		private PolarityType polarity;

		private ScanDataType scanData;

		private IonizationModeType ionizationMode;

		private ScanModeType scanMode;

		private MSOrderType msOrder;

		/// <summary>
		/// Not set by the constructor, so a new object has index 0.
		/// </summary>
		private int scanTypeIndex;

		/// <summary>
		/// Not set by the constructor, so Name is null on a new object, not empty.
		/// </summary>
		private string name;

		private DependencyType dependent;

		private WidebandType wideband;

		private CoronaType corona;

		private DetectorType detector;

		/// <summary>
		/// A number kept beside the Detector setting; like the other Value doubles it starts at
		/// 0.0, and nothing here ties it to its enum.
		/// </summary>
		private double detectorValue;

		private TurboScanType turboScan;

		private LockType lockType;

		private UltraType ultra;

		private EnhancedType enhanced;

		private SectorScanType sectorScan;

		private FieldFreeRegionType fieldFreeRegion;

		private PhotoIonizationType photoIonization;

		private ElectronCaptureDissociationType electronCaptureDissociation;

		private double electronCaptureDissociationValue;

		private MultiplePhotonDissociationType multiplePhotonDissociation;

		private double multiplePhotonDissociationValue;

		private PulsedQDissociationType pulsedQDissociation;

		private double pulsedQDissociationValue;

		private ElectronTransferDissociationType electronTransferDissociation;

		private double electronTransferDissociationValue;

		private HigherEnergyCiDType higherEnergyCiD;

		private double higherEnergyCiDValue;

		private SourceFragmentationOption sourceFragmentation;

		private SourceFragmentationValueType sourceFragmentationType;

		private SfMultiplexType sfMultiplex;

		private SfParamType sfParamA;

		private SfParamType sfParamB;

		private SfParamType sfParamF;

		private SfParamType sfParamR;

		private SfParamType sfParamV;

		/// <summary>
		/// This and the next seven arrays are read at the same index: entry i in each describes the
		/// same precursor, and only the MassCount setter resizes them, all at once.
		/// </summary>
		private double[] masses;

		private double[] energies;

		private EnergyType[] energyValid;

		private ActivationType[] activations;

		private bool[] isMultipleActivation;

		/// <summary>
		/// Nullable so an entry can leave the range question open; a slot added by growing
		/// MassCount starts as null.
		/// </summary>
		private bool?[] precursorRangeValidity;

		private double[] firstPrecursorMasses;

		private double[] lastPrecursorMasses;

		/// <summary>
		/// Independent of the precursor arrays; only MassRangeCount changes its size.
		/// </summary>
		private Range[] massRanges;

		/// <summary>
		/// Independent of the precursor arrays; only SourceFragmentationInfoCount changes its size.
		/// </summary>
		private double[] sourceFragmentationInfo;

		/// <summary>
		/// Sets every enum setting to Any and gives every array length 0, so no getter or count
		/// property meets a null array.
		/// </summary>
		protected ScanEventBase()
		{
			massAnalyzer = MassAnalyzerType.Any;
			polarity = PolarityType.Any;
			scanData = ScanDataType.Any;
			ionizationMode = IonizationModeType.Any;
			scanMode = ScanModeType.Any;
			msOrder = MSOrderType.Any;
			dependent = DependencyType.Any;
			wideband = WidebandType.Any;
			corona = CoronaType.Any;
			detector = DetectorType.Any;
			turboScan = TurboScanType.Any;
			lockType = LockType.Any;
			ultra = UltraType.Any;
			enhanced = EnhancedType.Any;
			sectorScan = SectorScanType.Any;
			fieldFreeRegion = FieldFreeRegionType.Any;
			photoIonization = PhotoIonizationType.Any;
			electronCaptureDissociation = ElectronCaptureDissociationType.Any;
			multiplePhotonDissociation = MultiplePhotonDissociationType.Any;
			pulsedQDissociation = PulsedQDissociationType.Any;
			electronTransferDissociation = ElectronTransferDissociationType.Any;
			higherEnergyCiD = HigherEnergyCiDType.Any;
			sourceFragmentation = SourceFragmentationOption.Any;
			sourceFragmentationType = SourceFragmentationValueType.Any;
			sfMultiplex = SfMultiplexType.Any;
			sfParamA = SfParamType.Any;
			sfParamB = SfParamType.Any;
			sfParamF = SfParamType.Any;
			sfParamR = SfParamType.Any;
			sfParamV = SfParamType.Any;
			masses = new double[0];
			energies = new double[0];
			energyValid = new EnergyType[0];
			activations = new ActivationType[0];
			isMultipleActivation = new bool[0];
			precursorRangeValidity = new bool?[0];
			firstPrecursorMasses = new double[0];
			lastPrecursorMasses = new double[0];
			massRanges = new Range[0];
			sourceFragmentationInfo = new double[0];
		}

		/// <summary>
		/// Copies the object with its own arrays, so changing the copy leaves this object as it
		/// is.
		/// </summary>
		public virtual object Clone()
		{
			// MemberwiseClone copies the value fields and shares the name string, which cannot
			// change, but it would also share the arrays, so each array is cloned next; Range is a
			// struct, so cloning its array copies the ranges themselves.
			ScanEventBase copy = (ScanEventBase)MemberwiseClone();
			copy.masses = (double[])masses.Clone();
			copy.energies = (double[])energies.Clone();
			copy.energyValid = (EnergyType[])energyValid.Clone();
			copy.activations = (ActivationType[])activations.Clone();
			copy.isMultipleActivation = (bool[])isMultipleActivation.Clone();
			copy.precursorRangeValidity = (bool?[])precursorRangeValidity.Clone();
			copy.firstPrecursorMasses = (double[])firstPrecursorMasses.Clone();
			copy.lastPrecursorMasses = (double[])lastPrecursorMasses.Clone();
			copy.massRanges = (Range[])massRanges.Clone();
			copy.sourceFragmentationInfo = (double[])sourceFragmentationInfo.Clone();
			return copy;
		}

		/// <summary>
		/// Called by the MassCount setter after the per-precursor arrays are resized, so a
		/// subclass can keep its own per-precursor arrays the same length.
		/// </summary>
		protected virtual void OnInitializeMassArrays(int count)
		{
		}

		/// <summary>
		/// Called by the SourceFragmentationInfoCount setter after the value array is resized, so
		/// a subclass can keep its own per-value arrays the same length.
		/// </summary>
		protected virtual void OnInitializeFragmentationInfoArrays(int count)
		{
		}

		/// <summary>
		/// Like every enum and double property here, the setter accepts any value, including Any,
		/// with no check.
		/// </summary>
		public MassAnalyzerType MassAnalyzer
		{
			get
			{
				return massAnalyzer;
			}
			set
			{
				massAnalyzer = value;
			}
		}

		public PolarityType Polarity
		{
			get
			{
				return polarity;
			}
			set
			{
				polarity = value;
			}
		}

		public ScanDataType ScanData
		{
			get
			{
				return scanData;
			}
			set
			{
				scanData = value;
			}
		}

		public IonizationModeType IonizationMode
		{
			get
			{
				return ionizationMode;
			}
			set
			{
				ionizationMode = value;
			}
		}

		public ScanModeType ScanMode
		{
			get
			{
				return scanMode;
			}
			set
			{
				scanMode = value;
			}
		}

		public MSOrderType MSOrder
		{
			get
			{
				return msOrder;
			}
			set
			{
				msOrder = value;
			}
		}

		/// <summary>
		/// Index of the scan type in the file's list of scan types. ScanFilter sets -1 for
		/// "unspecified".
		/// </summary>
		public int ScanTypeIndex
		{
			get
			{
				return scanTypeIndex;
			}
			set
			{
				scanTypeIndex = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public DependencyType Dependent
		{
			get
			{
				return dependent;
			}
			set
			{
				dependent = value;
			}
		}

		public WidebandType Wideband
		{
			get
			{
				return wideband;
			}
			set
			{
				wideband = value;
			}
		}

		public CoronaType Corona
		{
			get
			{
				return corona;
			}
			set
			{
				corona = value;
			}
		}

		public DetectorType Detector
		{
			get
			{
				return detector;
			}
			set
			{
				detector = value;
			}
		}

		public double DetectorValue
		{
			get
			{
				return detectorValue;
			}
			set
			{
				detectorValue = value;
			}
		}

		public TurboScanType TurboScan
		{
			get
			{
				return turboScan;
			}
			set
			{
				turboScan = value;
			}
		}

		public LockType Lock
		{
			get
			{
				return lockType;
			}
			set
			{
				lockType = value;
			}
		}

		public UltraType Ultra
		{
			get
			{
				return ultra;
			}
			set
			{
				ultra = value;
			}
		}

		public EnhancedType Enhanced
		{
			get
			{
				return enhanced;
			}
			set
			{
				enhanced = value;
			}
		}

		public SectorScanType SectorScan
		{
			get
			{
				return sectorScan;
			}
			set
			{
				sectorScan = value;
			}
		}

		public FieldFreeRegionType FieldFreeRegion
		{
			get
			{
				return fieldFreeRegion;
			}
			set
			{
				fieldFreeRegion = value;
			}
		}

		public PhotoIonizationType PhotoIonization
		{
			get
			{
				return photoIonization;
			}
			set
			{
				photoIonization = value;
			}
		}

		public ElectronCaptureDissociationType ElectronCaptureDissociation
		{
			get
			{
				return electronCaptureDissociation;
			}
			set
			{
				electronCaptureDissociation = value;
			}
		}

		public double ElectronCaptureDissociationValue
		{
			get
			{
				return electronCaptureDissociationValue;
			}
			set
			{
				electronCaptureDissociationValue = value;
			}
		}

		public MultiplePhotonDissociationType MultiplePhotonDissociation
		{
			get
			{
				return multiplePhotonDissociation;
			}
			set
			{
				multiplePhotonDissociation = value;
			}
		}

		public double MultiplePhotonDissociationValue
		{
			get
			{
				return multiplePhotonDissociationValue;
			}
			set
			{
				multiplePhotonDissociationValue = value;
			}
		}

		public PulsedQDissociationType PulsedQDissociation
		{
			get
			{
				return pulsedQDissociation;
			}
			set
			{
				pulsedQDissociation = value;
			}
		}

		public double PulsedQDissociationValue
		{
			get
			{
				return pulsedQDissociationValue;
			}
			set
			{
				pulsedQDissociationValue = value;
			}
		}

		public ElectronTransferDissociationType ElectronTransferDissociation
		{
			get
			{
				return electronTransferDissociation;
			}
			set
			{
				electronTransferDissociation = value;
			}
		}

		public double ElectronTransferDissociationValue
		{
			get
			{
				return electronTransferDissociationValue;
			}
			set
			{
				electronTransferDissociationValue = value;
			}
		}

		public HigherEnergyCiDType HigherEnergyCiD
		{
			get
			{
				return higherEnergyCiD;
			}
			set
			{
				higherEnergyCiD = value;
			}
		}

		public double HigherEnergyCiDValue
		{
			get
			{
				return higherEnergyCiDValue;
			}
			set
			{
				higherEnergyCiDValue = value;
			}
		}

		public SourceFragmentationOption SourceFragmentation
		{
			get
			{
				return sourceFragmentation;
			}
			set
			{
				sourceFragmentation = value;
			}
		}

		public SourceFragmentationValueType SourceFragmentationType
		{
			get
			{
				return sourceFragmentationType;
			}
			set
			{
				sourceFragmentationType = value;
			}
		}

		public SfMultiplexType SfMultiplex
		{
			get
			{
				return sfMultiplex;
			}
			set
			{
				sfMultiplex = value;
			}
		}

		public SfParamType SfParam_A
		{
			get
			{
				return sfParamA;
			}
			set
			{
				sfParamA = value;
			}
		}

		public SfParamType SfParam_B
		{
			get
			{
				return sfParamB;
			}
			set
			{
				sfParamB = value;
			}
		}

		public SfParamType SfParam_F
		{
			get
			{
				return sfParamF;
			}
			set
			{
				sfParamF = value;
			}
		}

		public SfParamType SfParam_R
		{
			get
			{
				return sfParamR;
			}
			set
			{
				sfParamR = value;
			}
		}

		public SfParamType SfParam_V
		{
			get
			{
				return sfParamV;
			}
			set
			{
				sfParamV = value;
			}
		}

		/// <summary>
		/// Number of precursor entries. Negative counts are ignored. Resizing keeps existing
		/// entries up to the new length and fills new slots with defaults, then calls
		/// OnInitializeMassArrays.
		/// </summary>
		public int MassCount
		{
			// The count is read from masses alone; the setter below keeps the other seven arrays
			// at the same length.
			get
			{
				return masses.Length;
			}
			set
			{
				// A negative value returns without any change, so MassCount = -1 keeps the current
				// count.
				if (value >= 0)
				{
					// Array.Resize keeps the leading entries: going from 3 entries to 1 drops
					// entries 1 and 2, and going from 1 to 3 adds two slots holding 0.0, false,
					// null or the enum's zero value.
					Array.Resize(ref masses, value);
					Array.Resize(ref energies, value);
					Array.Resize(ref energyValid, value);
					Array.Resize(ref activations, value);
					Array.Resize(ref isMultipleActivation, value);
					Array.Resize(ref precursorRangeValidity, value);
					Array.Resize(ref firstPrecursorMasses, value);
					Array.Resize(ref lastPrecursorMasses, value);
					// Runs only after all eight arrays have their new length, so an override sees
					// them in step.
					OnInitializeMassArrays(value);
				}
			}
		}

		/// <summary>
		/// Number of scan mass ranges. Negative counts are ignored; new slots are 0..0 ranges.
		/// </summary>
		public int MassRangeCount
		{
			get
			{
				return massRanges.Length;
			}
			set
			{
				if (value >= 0)
				{
					// New slots hold the struct's default, a 0..0 range, which is also what
					// GetMassRange returns for an index outside the array.
					Array.Resize(ref massRanges, value);
				}
			}
		}

		/// <summary>
		/// Number of source fragmentation values. Negative counts are ignored. Resizing keeps
		/// existing values, then calls OnInitializeFragmentationInfoArrays.
		/// </summary>
		public int SourceFragmentationInfoCount
		{
			get
			{
				return sourceFragmentationInfo.Length;
			}
			set
			{
				if (value >= 0)
				{
					Array.Resize(ref sourceFragmentationInfo, value);
					// Same order as MassCount: the array is resized first, then the hook is given
					// the new count.
					OnInitializeFragmentationInfoArrays(value);
				}
			}
		}

		public double GetMass(int index)
		{
			// The check rejects negative indexes and any index at or past MassCount; a miss
			// returns 0.0, which an unset slot also holds, so compare with MassCount to tell them
			// apart.
			if (index >= 0 && index < masses.Length)
			{
				return masses[index];
			}
			return 0.0;
		}

		public bool SetMass(int index, double value)
		{
			// A miss stores nothing and returns false; setting an index never grows the array, so
			// MassCount must be raised first.
			if (index >= 0 && index < masses.Length)
			{
				masses[index] = value;
				return true;
			}
			return false;
		}

		public double GetEnergy(int index)
		{
			if (index >= 0 && index < energies.Length)
			{
				return energies[index];
			}
			return 0.0;
		}

		public bool SetEnergy(int index, double value)
		{
			if (index >= 0 && index < energies.Length)
			{
				energies[index] = value;
				return true;
			}
			return false;
		}

		public EnergyType GetEnergyValid(int index)
		{
			if (index >= 0 && index < energyValid.Length)
			{
				return energyValid[index];
			}
			// An index outside the array yields EnergyType.Valid, while a slot added by growing
			// MassCount holds EnergyType's zero value until it is set.
			return EnergyType.Valid;
		}

		public bool SetEnergyValid(int index, EnergyType value)
		{
			if (index >= 0 && index < energyValid.Length)
			{
				energyValid[index] = value;
				return true;
			}
			return false;
		}

		public ActivationType GetActivation(int index)
		{
			if (index >= 0 && index < activations.Length)
			{
				return activations[index];
			}
			// An index outside the array yields CollisionInducedDissociation, while a newly grown
			// slot holds ActivationType's zero value until it is set.
			return ActivationType.CollisionInducedDissociation;
		}

		public bool SetActivation(int index, ActivationType value)
		{
			if (index >= 0 && index < activations.Length)
			{
				activations[index] = value;
				return true;
			}
			return false;
		}

		/// <summary>
		/// True for an entry that is a further activation of the preceding entry's precursor, so
		/// it shares that mass.
		/// </summary>
		public bool GetIsMultipleActivation(int index)
		{
			if (index >= 0 && index < isMultipleActivation.Length)
			{
				return isMultipleActivation[index];
			}
			// Out of range reads as false, the same value a newly grown slot holds.
			return false;
		}

		public bool SetIsMultipleActivation(int index, bool value)
		{
			if (index >= 0 && index < isMultipleActivation.Length)
			{
				isMultipleActivation[index] = value;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Whether the entry's first and last precursor masses give a precursor range; null when
		/// not stated.
		/// </summary>
		public bool? GetPrecursorRangeValidity(int index)
		{
			if (index >= 0 && index < precursorRangeValidity.Length)
			{
				return precursorRangeValidity[index];
			}
			// Out of range reads as null, the same as a slot never set, so null alone does not
			// show whether the entry exists.
			return null;
		}

		public bool SetPrecursorRangeValidity(int index, bool? value)
		{
			if (index >= 0 && index < precursorRangeValidity.Length)
			{
				precursorRangeValidity[index] = value;
				return true;
			}
			return false;
		}

		public double GetFirstPrecursorMass(int index)
		{
			// First and last precursor masses sit in separate arrays of one length; an index past
			// MassCount reads 0.0 from either.
			if (index >= 0 && index < firstPrecursorMasses.Length)
			{
				return firstPrecursorMasses[index];
			}
			return 0.0;
		}

		public bool SetFirstPrecursorMass(int index, double value)
		{
			if (index >= 0 && index < firstPrecursorMasses.Length)
			{
				firstPrecursorMasses[index] = value;
				return true;
			}
			return false;
		}

		public double GetLastPrecursorMass(int index)
		{
			if (index >= 0 && index < lastPrecursorMasses.Length)
			{
				return lastPrecursorMasses[index];
			}
			return 0.0;
		}

		public bool SetLastPrecursorMass(int index, double value)
		{
			if (index >= 0 && index < lastPrecursorMasses.Length)
			{
				lastPrecursorMasses[index] = value;
				return true;
			}
			return false;
		}

		public double GetSourceFragmentationInfo(int index)
		{
			// Indexed by position within SourceFragmentationInfoCount, not by precursor; out of
			// range reads 0.0.
			if (index >= 0 && index < sourceFragmentationInfo.Length)
			{
				return sourceFragmentationInfo[index];
			}
			return 0.0;
		}

		public bool SetSourceFragmentationInfo(int index, double value)
		{
			// As with the precursor setters, nothing grows here: the size must be set through
			// SourceFragmentationInfoCount first.
			if (index >= 0 && index < sourceFragmentationInfo.Length)
			{
				sourceFragmentationInfo[index] = value;
				return true;
			}
			return false;
		}

		public Range GetMassRange(int index)
		{
			if (index >= 0 && index < massRanges.Length)
			{
				return massRanges[index];
			}
			// A 0..0 range for an index outside MassRangeCount, equal to an empty slot.
			return new Range(0.0, 0.0);
		}

		public bool SetMassRange(int index, Range value)
		{
			if (index >= 0 && index < massRanges.Length)
			{
				// The whole pair is replaced; Range has no setters, so changing one bound means
				// passing a new Range.
				massRanges[index] = value;
				return true;
			}
			return false;
		}
	}
}
