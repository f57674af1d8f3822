using System;

namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// Filter that matches scans. ScanEventToFilter maps "off" or not-valid event settings to
	/// "any", so the filter does not exclude scans on those settings.
	/// </summary>
	[Serializable]
	public class ScanFilter : ScanEventBase, ICloneable
	{
		public enum FilterAccurateMass
		{
			Any = 4,
			On = 1,
			Off = 0,
			External = 3,
			Internal = 2
		}

		public enum SourceFragmentationInfoValidType
		{
			Any = 1,
			Energy = 0
		}

		private FilterAccurateMass accurateMass;

		private int massPrecision;

		private int _compensationVoltageValues;

		private double massResolution;

		private string localeName;

		private uint metaFilters;

		private SourceFragmentationInfoValidType[] m_sourceFragmentationInfoValid;

		private double[] _compensationVoltages;

		public override object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Setting -1 and Any here marks the precision, accurate mass and scan type as unspecified.
		/// </summary>
		public ScanFilter()
		{
			massPrecision = -1;
			accurateMass = FilterAccurateMass.Any;
			base.ScanTypeIndex = -1;
			massResolution = 0.1;
			if (m_sourceFragmentationInfoValid == null)
			{
				m_sourceFragmentationInfoValid = new SourceFragmentationInfoValidType[0];
			}
			else
			{
				Array.Resize(ref m_sourceFragmentationInfoValid, 0);
			}
		}

		/// <summary>
		/// Returns false only for a null event. Otherwise it overwrites the matching base settings
		/// and returns true.
		/// </summary>
		public bool ScanEventToFilter(ScanEvent scanEvent)
		{
			if (scanEvent == null)
			{
				return false;
			}
			if (scanEvent.Dependent == DependencyType.NotValid)
			{
				base.Dependent = DependencyType.Any;
			}
			else
			{
				base.Dependent = scanEvent.Dependent;
			}
			if (scanEvent.Wideband == WidebandType.NotValid)
			{
				base.Wideband = WidebandType.Any;
			}
			else
			{
				base.Wideband = scanEvent.Wideband;
			}
			// An event with accurate mass off yields Any, not Off, so the filter matches scans
			// with or without accurate mass.
			switch (scanEvent.AccurateMass)
			{
			case ScanEvent.EventAccurateMass.Internal:
				accurateMass = FilterAccurateMass.Internal;
				break;
			case ScanEvent.EventAccurateMass.External:
				accurateMass = FilterAccurateMass.External;
				break;
			case ScanEvent.EventAccurateMass.Off:
				accurateMass = FilterAccurateMass.Any;
				break;
			}
			base.ScanTypeIndex = scanEvent.ScanTypeIndex;
			base.Polarity = scanEvent.Polarity;
			base.IonizationMode = scanEvent.IonizationMode;
			base.Corona = scanEvent.Corona;
			if (scanEvent.Detector == DetectorType.NotValid)
			{
				base.Detector = DetectorType.Any;
			}
			else
			{
				base.Detector = scanEvent.Detector;
			}
			base.DetectorValue = scanEvent.DetectorValue;
			int num;
			// MS orders at or above 100 are capped at 100 before the cast back to the enum.
			if ((int)scanEvent.MSOrder >= 100)
			{
				num = 100;
			}
			else
			{
				num = (int)scanEvent.MSOrder;
			}
			base.MSOrder = (MSOrderType)num;
			base.ScanMode = scanEvent.ScanMode;
			base.ScanData = scanEvent.ScanData;
			// Fragmentation is copied only when it is on and has values. Otherwise both option and
			// type become Any.
			if (scanEvent.SourceFragmentation != SourceFragmentationOption.Off && scanEvent.SourceFragmentationInfoCount > 0)
			{
				base.SourceFragmentation = scanEvent.SourceFragmentation;
				base.SourceFragmentationType = scanEvent.SourceFragmentationType;
				switch (scanEvent.SourceFragmentationType)
				{
				case SourceFragmentationValueType.NoValue:
					// The count is set before the values on purpose: setting it resizes the base
					// arrays and, through OnInitializeFragmentationInfoArrays, the valid-flag
					// array. The Set calls below depend on that size.
					base.SourceFragmentationInfoCount = 0;
					break;
				case SourceFragmentationValueType.SingleValue:
				{
					base.SourceFragmentationInfoCount = 1;
					SetSourceFragmentationInfo(0, scanEvent.GetSourceFragmentationInfo(0));
					SourceFragmentationInfoValidType[] array = m_sourceFragmentationInfoValid;
					// The length guard protects against resizing that did not reach this array.
					if (0 < array.Length)
					{
						array[0] = SourceFragmentationInfoValidType.Any;
					}
					break;
				}
				case SourceFragmentationValueType.Ramp:
				{
					base.SourceFragmentationInfoCount = 2;
					SetSourceFragmentationInfo(0, scanEvent.GetSourceFragmentationInfo(0));
					SourceFragmentationInfoValidType[] array = m_sourceFragmentationInfoValid;
					if (0 < array.Length)
					{
						array[0] = SourceFragmentationInfoValidType.Any;
					}
					SetSourceFragmentationInfo(1, scanEvent.GetSourceFragmentationInfo(1));
					array = m_sourceFragmentationInfoValid;
					if (1 < array.Length)
					{
						array[1] = SourceFragmentationInfoValidType.Any;
					}
					break;
				}
				case SourceFragmentationValueType.Any:
					base.SourceFragmentationInfoCount = 0;
					break;
				case SourceFragmentationValueType.SIM:
				{
					// In SIM mode every source value is copied, and each one is marked Any.
					base.SourceFragmentationInfoCount = scanEvent.SourceFragmentationInfoCount;
					for (int i = 0; i < scanEvent.SourceFragmentationInfoCount; i++)
					{
						SetSourceFragmentationInfo(i, scanEvent.GetSourceFragmentationInfo(i));
						SetSourceFragmentationInfoValid(i, SourceFragmentationInfoValidType.Any);
					}
					break;
				}
				}
			}
			else
			{
				base.SourceFragmentation = SourceFragmentationOption.Any;
				base.SourceFragmentationType = SourceFragmentationValueType.Any;
			}
			if (scanEvent.TurboScan == TurboScanType.Off)
			{
				base.TurboScan = TurboScanType.Any;
			}
			else
			{
				base.TurboScan = scanEvent.TurboScan;
			}
			// Setting MassCount sizes the base per-mass arrays. The loop reads it back so it never
			// indexes past them.
			base.MassCount = scanEvent.MassCount;
			for (int j = 0; j < MassCount; j++)
			{
				SetMass(j, scanEvent.GetMass(j));
				SetEnergy(j, scanEvent.GetEnergy(j));
				SetEnergyValid(j, scanEvent.GetEnergyValid(j));
				SetActivation(j, scanEvent.GetActivation(j));
				SetIsMultipleActivation(j, scanEvent.GetIsMultipleActivation(j));
				SetPrecursorRangeValidity(j, scanEvent.GetPrecursorRangeValidity(j));
				SetFirstPrecursorMass(j, scanEvent.GetFirstPrecursorMass(j));
				SetLastPrecursorMass(j, scanEvent.GetLastPrecursorMass(j));
			}
			base.MassRangeCount = scanEvent.MassRangeCount;
			for (int k = 0; k < scanEvent.MassRangeCount; k++)
			{
				Range massRange = scanEvent.GetMassRange(k);
				SetMassRange(k, massRange);
			}
			base.MassAnalyzer = scanEvent.MassAnalyzer;
			base.SectorScan = scanEvent.SectorScan;
			if (scanEvent.Lock == LockType.Off)
			{
				base.Lock = LockType.Any;
			}
			else
			{
				base.Lock = scanEvent.Lock;
			}
			base.FieldFreeRegion = scanEvent.FieldFreeRegion;
			if (scanEvent.Ultra == UltraType.Off)
			{
				base.Ultra = UltraType.Any;
			}
			else
			{
				base.Ultra = scanEvent.Ultra;
			}
			if (scanEvent.Enhanced == EnhancedType.Off)
			{
				base.Enhanced = EnhancedType.Any;
			}
			else
			{
				base.Enhanced = scanEvent.Enhanced;
			}
			if (scanEvent.ElectronCaptureDissociation == ElectronCaptureDissociationType.Off)
			{
				base.ElectronCaptureDissociation = ElectronCaptureDissociationType.Any;
			}
			else
			{
				base.ElectronCaptureDissociation = scanEvent.ElectronCaptureDissociation;
			}
			if (scanEvent.MultiplePhotonDissociation == MultiplePhotonDissociationType.Off)
			{
				base.MultiplePhotonDissociation = MultiplePhotonDissociationType.Any;
			}
			else
			{
				base.MultiplePhotonDissociation = scanEvent.MultiplePhotonDissociation;
			}
			base.MultiplePhotonDissociationValue = scanEvent.MultiplePhotonDissociationValue;
			base.ElectronCaptureDissociationValue = scanEvent.ElectronCaptureDissociationValue;
			base.PhotoIonization = scanEvent.PhotoIonization;
			base.PulsedQDissociation = scanEvent.PulsedQDissociation;
			base.PulsedQDissociationValue = scanEvent.PulsedQDissociationValue;
			base.ElectronTransferDissociation = scanEvent.ElectronTransferDissociation;
			base.ElectronTransferDissociationValue = scanEvent.ElectronTransferDissociationValue;
			base.HigherEnergyCiD = scanEvent.HigherEnergyCiD;
			base.HigherEnergyCiDValue = scanEvent.HigherEnergyCiDValue;
			base.SfMultiplex = scanEvent.SfMultiplex;
			base.SfParam_A = scanEvent.SfParam_A;
			base.SfParam_B = scanEvent.SfParam_B;
			base.SfParam_F = scanEvent.SfParam_F;
			base.SfParam_R = scanEvent.SfParam_R;
			base.SfParam_V = scanEvent.SfParam_V;
			base.Name = scanEvent.Name;
			return true;
		}

		public static ScanFilter FromString(string from)
		{
			return FromString(from, 10);
		}

		public FilterAccurateMass AccurateMass
		{
			get
			{
				return accurateMass;
			}
			set
			{
				accurateMass = value;
			}
		}

		public int MassPrecision
		{
			get
			{
				return massPrecision;
			}
			set
			{
				massPrecision = value;
			}
		}

		public int CompensationVoltageValues
		{
			get
			{
				return _compensationVoltageValues;
			}
			set
			{
				_compensationVoltageValues = value;
				// Replaces the voltage array with a new zero-filled one, so values set earlier are
				// lost. A negative value throws.
				_compensationVoltages = new double[value];
			}
		}

		public uint MetaFilters
		{
			get
			{
				return metaFilters;
			}
			set
			{
				metaFilters = value;
			}
		}

		public SourceFragmentationInfoValidType[] SourceFragmentationInfoValid
		{
			get
			{
				return m_sourceFragmentationInfoValid;
			}
			set
			{
				m_sourceFragmentationInfoValid = value;
			}
		}

		public SourceFragmentationInfoValidType GetSourceFragmentationInfoValid(int index)
		{
			if (index >= 0 && index < m_sourceFragmentationInfoValid.Length)
			{
				return m_sourceFragmentationInfoValid[index];
			}
			// Out-of-range indexes report Any, so a missing flag is treated as unconstrained.
			return SourceFragmentationInfoValidType.Any;
		}

		public bool SetSourceFragmentationInfoValid(int index, SourceFragmentationInfoValidType value)
		{
			if (index >= 0 && index < m_sourceFragmentationInfoValid.Length)
			{
				m_sourceFragmentationInfoValid[index] = value;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Counts masses that start a new precursor. Entries flagged as multiple activation reuse
		/// the preceding mass. Example: flags {false, true, false} give 2.
		/// </summary>
		public int UniqueMassCount
		{
			get
			{
				int num = MassCount;
				for (int i = 0; i < MassCount; i++)
				{
					if (GetIsMultipleActivation(i))
					{
						num--;
					}
				}
				return num;
			}
		}

		/// <summary>
		/// Maps the index of a unique mass to its position in the full mass list. Example: flags
		/// {false, true, false} with index 1 gives 2. If no such mass exists, it returns MassCount.
		/// </summary>
		public int IndexToMultipleActivationIndex(int index)
		{
			int count = -1;
			int i;
			for (i = 0; i < MassCount; i++)
			{
				if (!GetIsMultipleActivation(i))
				{
					count++;
				}
				if (count >= index)
				{
					break;
				}
			}
			return i;
		}

		public string LocaleName
		{
			get
			{
				return localeName;
			}
			set
			{
				localeName = value;
			}
		}

		public double FilterMassResolution
		{
			get
			{
				return massResolution;
			}
			set
			{
				massResolution = value;
			}
		}

		public double GetCompensationVoltage(int index)
		{
			if (index >= 0 && index < _compensationVoltages.Length)
			{
				return _compensationVoltages[index];
			}
			return 0.0;
		}

		public bool SetCompensationVoltage(int index, double value)
		{
			if (index >= 0 && index < _compensationVoltages.Length)
			{
				_compensationVoltages[index] = value;
				return true;
			}
			return false;
		}

		protected override void OnInitializeMassArrays(int count)
		{
		}

		/// <summary>
		/// Keeps the valid-flag array the same length as the source fragmentation values. Negative
		/// counts are ignored.
		/// </summary>
		protected override void OnInitializeFragmentationInfoArrays(int count)
		{
			if (count >= 0)
			{
				if (m_sourceFragmentationInfoValid == null)
				{
					m_sourceFragmentationInfoValid = new SourceFragmentationInfoValidType[count];
				}
				else
				{
					Array.Resize(ref m_sourceFragmentationInfoValid, count);
				}
			}
		}

		private void ResizeLocalMassArrays(int size)
		{
		}

		private void ResizeLocalFragmentationArrays(int size)
		{
			if (size < 0)
			{
				return;
			}
			if (m_sourceFragmentationInfoValid == null)
			{
				m_sourceFragmentationInfoValid = new SourceFragmentationInfoValidType[size];
				return;
			}
			Array.Resize(ref m_sourceFragmentationInfoValid, size);
		}

		/// <summary>
		/// Packed layout: bit 0 is the energy flag, the activation is shifted left by one, and bit
		/// 12 (4096) marks multiple activation. The mask 65534 only clears bit 0, so 4096 passes
		/// through.
		/// </summary>
		private uint EnergyFlagsToFileIOEnergyValidEx(EnergyType energyValid, ActivationType activation, bool isMultipleActivation)
		{
			int num = 0;
			if (isMultipleActivation)
			{
				num = 4096;
			}
			return (uint)((num & 65534) | ((int)activation << 1) | (int)energyValid);
		}

		/// <summary>
		/// Inverse of the packing: any bit at 12 or above sets multiple activation, bit 0 gives the
		/// energy flag, and bits 1 to 8 give the activation.
		/// </summary>
		private void FileIOEnergyValidExToEnergyFlags(uint energyValidEx, ref EnergyType energyValid, ref ActivationType activation, ref bool isMultipleActivation)
		{
			isMultipleActivation = ((energyValidEx & 0xFFFFF000u) != 0);
			energyValid = (EnergyType)(energyValidEx & 1);
			activation = (ActivationType)((energyValidEx >> 1) & 0xFF);
		}
	}
}
