/*
 * Holds one scan event and moves it across the native boundary in both directions. The pointer
 * constructor copies a native CScanEvent into the base settings and the three arrays kept here,
 * and ToCScanEvent writes the same groups back in the same order. Each direction first learns the
 * counts or lengths, sizes managed buffers from them, pins the buffers with fixed and passes the
 * pointers to the Module1 calls. Isolation widths follow the base precursor count, while
 * calibrators and source fragmentation mass ranges are sized by their own count properties.
 * Out-of-range reads give zero and out-of-range writes return false.
 */
using System;

namespace ThermoFisher.Foundation.IO
{
	[Serializable]
	public class ScanEvent : ScanEventBase
	{
		/// <summary>
		/// These numbers cross to and from native code as plain ints, and
		/// ScanFilter.ScanEventToFilter maps each one to a FilterAccurateMass, turning Off into
		/// Any.
		/// </summary>
		public enum EventAccurateMass
		{
			Off = 2,
			External = 1,
			Internal = 0
		}

		private EventAccurateMass accurateMass;

		private bool isValid;

		private bool isCustom;

		/// <summary>
		/// Holds one width per precursor, at the same index as the base precursor data; ScanFilter
		/// has no counterpart to it.
		/// </summary>
		private double[] isolationWidths;

		/// <summary>
		/// Kept apart from the base scan mass ranges and sized only by
		/// SourceFragmentationMassRangeCount.
		/// </summary>
		private Range[] sourceFragmentationMassRanges;

		/// <summary>
		/// ToCScanEvent sends its Length as the calibrator count, so the count and the data cannot
		/// disagree.
		/// </summary>
		private double[] massCalibrators;

		public override object Clone()
		{
			// The three arrays are cloned after the base copy, so the copy can be resized or
			// written without touching this event; Array.Clone copies only one level deep.
			ScanEvent copy = (ScanEvent)base.Clone();
			copy.isolationWidths = (double[])isolationWidths.Clone();
			copy.sourceFragmentationMassRanges = (Range[])sourceFragmentationMassRanges.Clone();
			copy.massCalibrators = (double[])massCalibrators.Clone();
			return copy;
		}

		public EventAccurateMass AccurateMass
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

		public bool IsValid
		{
			get
			{
				return isValid;
			}
			set
			{
				isValid = value;
			}
		}

		public bool IsCustom
		{
			get
			{
				return isCustom;
			}
			set
			{
				isCustom = value;
			}
		}

		/// <summary>
		/// Starts every array empty, never null, because the count properties, the bounds checks
		/// and Clone all read Length directly.
		/// </summary>
		public ScanEvent()
		{
			if (sourceFragmentationMassRanges == null)
			{
				sourceFragmentationMassRanges = new Range[0];
			}
			else
			{
				Array.Resize(ref sourceFragmentationMassRanges, 0);
			}
			if (massCalibrators == null)
			{
				massCalibrators = new double[0];
			}
			else
			{
				Array.Resize(ref massCalibrators, 0);
			}
			if (isolationWidths == null)
			{
				isolationWidths = new double[0];
			}
			else
			{
				Array.Resize(ref isolationWidths, 0);
			}
		}

		/// <summary>
		/// Copies a native event into a new managed one. A null pointer (an event number the
		/// native table does not have) gives an empty event with IsValid false.
		/// </summary>
		internal unsafe ScanEvent(CScanEvent* pScanEvent)
			: this()
		{
			if (pScanEvent == null)
			{
				return;
			}
			int precursorCount;
			int massRangeCount;
			int sourceFragmentationValueCount;
			int sourceFragmentationMassRangeCount;
			int massCalibratorCount;
			// The counts are read first because every later buffer is sized from them; each buffer
			// is pinned with fixed so the collector cannot move it during the native call.
			Module1.CScanEvent_GetCounts(pScanEvent, &precursorCount, &massRangeCount, &sourceFragmentationValueCount, &sourceFragmentationMassRangeCount, &massCalibratorCount);
			int valid;
			int custom;
			int eventAccurateMass;
			int scanTypeIndex;
			double[] calibrators = new double[massCalibratorCount];
			// A zero-length array pins as a null pointer, and that null is what the native call
			// then receives.
			fixed (double* pCalibrators = calibrators)
			{
				Module1.CScanEvent_GetEventInfo(pScanEvent, &valid, &custom, &eventAccurateMass, &scanTypeIndex, pCalibrators);
			}
			// Native flags arrive as ints, and any nonzero value counts as true.
			isValid = valid != 0;
			isCustom = custom != 0;
			// Cast without a range check, so a number other than 0, 1 or 2 is kept as an unnamed
			// enum value.
			accurateMass = (EventAccurateMass)eventAccurateMass;
			base.ScanTypeIndex = scanTypeIndex;
			massCalibrators = calibrators;
			// The string constructor copies characters up to the first null character.
			base.Name = new string(Module1.CScanEvent_GetName(pScanEvent));
			int massAnalyzer;
			int polarity;
			int scanData;
			int ionizationMode;
			int scanMode;
			int msOrder;
			int sectorScan;
			int fieldFreeRegion;
			// Each group of native ints is cast straight to its base enum, with no check that the
			// value is defined.
			Module1.CScanEvent_GetScanType(pScanEvent, &massAnalyzer, &polarity, &scanData, &ionizationMode, &scanMode, &msOrder, &sectorScan, &fieldFreeRegion);
			base.MassAnalyzer = (MassAnalyzerType)massAnalyzer;
			base.Polarity = (PolarityType)polarity;
			base.ScanData = (ScanDataType)scanData;
			base.IonizationMode = (IonizationModeType)ionizationMode;
			base.ScanMode = (ScanModeType)scanMode;
			base.MSOrder = (MSOrderType)msOrder;
			base.SectorScan = (SectorScanType)sectorScan;
			base.FieldFreeRegion = (FieldFreeRegionType)fieldFreeRegion;
			int dependent;
			int wideband;
			int corona;
			int turboScan;
			int lockType;
			int ultra;
			int enhanced;
			int photoIonization;
			int detector;
			double detectorValue;
			Module1.CScanEvent_GetOptions(pScanEvent, &dependent, &wideband, &corona, &turboScan, &lockType, &ultra, &enhanced, &photoIonization, &detector, &detectorValue);
			base.Dependent = (DependencyType)dependent;
			base.Wideband = (WidebandType)wideband;
			base.Corona = (CoronaType)corona;
			base.TurboScan = (TurboScanType)turboScan;
			base.Lock = (LockType)lockType;
			base.Ultra = (UltraType)ultra;
			base.Enhanced = (EnhancedType)enhanced;
			base.PhotoIonization = (PhotoIonizationType)photoIonization;
			base.Detector = (DetectorType)detector;
			base.DetectorValue = detectorValue;
			int ecd;
			double ecdValue;
			int mpd;
			double mpdValue;
			int pqd;
			double pqdValue;
			int etd;
			double etdValue;
			int hcd;
			double hcdValue;
			Module1.CScanEvent_GetActivationOptions(pScanEvent, &ecd, &ecdValue, &mpd, &mpdValue, &pqd, &pqdValue, &etd, &etdValue, &hcd, &hcdValue);
			base.ElectronCaptureDissociation = (ElectronCaptureDissociationType)ecd;
			base.ElectronCaptureDissociationValue = ecdValue;
			base.MultiplePhotonDissociation = (MultiplePhotonDissociationType)mpd;
			base.MultiplePhotonDissociationValue = mpdValue;
			base.PulsedQDissociation = (PulsedQDissociationType)pqd;
			base.PulsedQDissociationValue = pqdValue;
			base.ElectronTransferDissociation = (ElectronTransferDissociationType)etd;
			base.ElectronTransferDissociationValue = etdValue;
			base.HigherEnergyCiD = (HigherEnergyCiDType)hcd;
			base.HigherEnergyCiDValue = hcdValue;
			int sfOption;
			int sfValueType;
			int sfMultiplex;
			int sfParamA;
			int sfParamB;
			int sfParamF;
			int sfParamR;
			int sfParamV;
			double[] sfValues = new double[sourceFragmentationValueCount];
			fixed (double* pValues = sfValues)
			{
				Module1.CScanEvent_GetSourceFragmentation(pScanEvent, &sfOption, &sfValueType, &sfMultiplex, &sfParamA, &sfParamB, &sfParamF, &sfParamR, &sfParamV, pValues);
			}
			base.SourceFragmentation = (SourceFragmentationOption)sfOption;
			base.SourceFragmentationType = (SourceFragmentationValueType)sfValueType;
			base.SfMultiplex = (SfMultiplexType)sfMultiplex;
			base.SfParam_A = (SfParamType)sfParamA;
			base.SfParam_B = (SfParamType)sfParamB;
			base.SfParam_F = (SfParamType)sfParamF;
			base.SfParam_R = (SfParamType)sfParamR;
			base.SfParam_V = (SfParamType)sfParamV;
			// The count is set before the loop so there are slots for indices 0 to count-1; the
			// values keep their native order.
			base.SourceFragmentationInfoCount = sourceFragmentationValueCount;
			for (int i = 0; i < sourceFragmentationValueCount; i++)
			{
				SetSourceFragmentationInfo(i, sfValues[i]);
			}
			double[] sfLows = new double[sourceFragmentationMassRangeCount];
			double[] sfHighs = new double[sourceFragmentationMassRangeCount];
			fixed (double* pLows = sfLows, pHighs = sfHighs)
			{
				Module1.CScanEvent_GetSourceFragmentationMassRanges(pScanEvent, pLows, pHighs);
			}
			// Each range pairs the low and high at the same index, e.g. lows {100, 300} and highs
			// {200, 400} give 100-200 and 300-400.
			sourceFragmentationMassRanges = new Range[sourceFragmentationMassRangeCount];
			for (int i = 0; i < sourceFragmentationMassRangeCount; i++)
			{
				sourceFragmentationMassRanges[i] = new Range(sfLows[i], sfHighs[i]);
			}
			// Seven parallel arrays, one slot per precursor, are filled by a single native call.
			double[] masses = new double[precursorCount];
			double[] energies = new double[precursorCount];
			uint[] energyValidEx = new uint[precursorCount];
			double[] widths = new double[precursorCount];
			int[] rangeValidity = new int[precursorCount];
			double[] firstMasses = new double[precursorCount];
			double[] lastMasses = new double[precursorCount];
			fixed (double* pMasses = masses, pEnergies = energies, pWidths = widths, pFirst = firstMasses, pLast = lastMasses)
			{
				fixed (uint* pEnergyValidEx = energyValidEx)
				{
					fixed (int* pRangeValidity = rangeValidity)
					{
						Module1.CScanEvent_GetPrecursors(pScanEvent, pMasses, pEnergies, pEnergyValidEx, pWidths, pRangeValidity, pFirst, pLast);
					}
				}
			}
			// Setting MassCount also sizes the isolation widths (OnInitializeMassArrays).
			base.MassCount = precursorCount;
			for (int j = 0; j < precursorCount; j++)
			{
				// Same packing as ScanFilter: bit 0 energy flag, bits 1-8 activation, any bit
				// from 12 up marks multiple activation.
				SetMass(j, masses[j]);
				SetEnergy(j, energies[j]);
				SetEnergyValid(j, (EnergyType)(energyValidEx[j] & 1));
				SetActivation(j, (ActivationType)((energyValidEx[j] >> 1) & 0xFF));
				// Example: 4103 (4096 + 7) gives energy flag 1, activation (4103 >> 1) & 0xFF = 3,
				// and multiple activation true because bit 12 is set; ToCScanEvent packs these
				// three back into 4103.
				SetIsMultipleActivation(j, (energyValidEx[j] & 0xFFFFF000u) != 0);
				// Stored only if the widths already have a slot at this index; otherwise the
				// setter returns false and the width is dropped.
				SetIsolationWidth(j, widths[j]);
				// A negative native value becomes null, 0 becomes false and any other value
				// becomes true; ToCScanEvent writes null back as -1.
				SetPrecursorRangeValidity(j, (rangeValidity[j] < 0) ? null : (bool?)(rangeValidity[j] != 0));
				SetFirstPrecursorMass(j, firstMasses[j]);
				SetLastPrecursorMass(j, lastMasses[j]);
			}
			double[] lows = new double[massRangeCount];
			double[] highs = new double[massRangeCount];
			fixed (double* pLows = lows, pHighs = highs)
			{
				Module1.CScanEvent_GetMassRanges(pScanEvent, pLows, pHighs);
			}
			// The count is set before SetMassRange so each index has a slot.
			base.MassRangeCount = massRangeCount;
			for (int k = 0; k < massRangeCount; k++)
			{
				SetMassRange(k, new Range(lows[k], highs[k]));
			}
		}

		/// <summary>
		/// Writes this event into a constructed native event. Precursor energy flags are packed
		/// as bit 0 energy flag, bits 1-8 activation and 4096 for multiple activation; a range
		/// validity of null is passed as -1.
		/// </summary>
		internal unsafe void ToCScanEvent(CScanEvent* pScanEvent)
		{
			// Name and calibrators are pinned together for a single call.
			fixed (char* pName = base.Name)
			{
				fixed (double* pCalibrators = massCalibrators)
				{
					Module1.CScanEvent_SetEventInfo(pScanEvent, isValid ? 1 : 0, isCustom ? 1 : 0, (int)accurateMass, base.ScanTypeIndex, pName, massCalibrators.Length, pCalibrators);
				}
			}
			Module1.CScanEvent_SetScanType(pScanEvent, (int)base.MassAnalyzer, (int)base.Polarity, (int)base.ScanData, (int)base.IonizationMode, (int)base.ScanMode, (int)base.MSOrder, (int)base.SectorScan, (int)base.FieldFreeRegion);
			Module1.CScanEvent_SetOptions(pScanEvent, (int)base.Dependent, (int)base.Wideband, (int)base.Corona, (int)base.TurboScan, (int)base.Lock, (int)base.Ultra, (int)base.Enhanced, (int)base.PhotoIonization, (int)base.Detector, base.DetectorValue);
			Module1.CScanEvent_SetActivationOptions(pScanEvent, (int)base.ElectronCaptureDissociation, base.ElectronCaptureDissociationValue, (int)base.MultiplePhotonDissociation, base.MultiplePhotonDissociationValue, (int)base.PulsedQDissociation, base.PulsedQDissociationValue, (int)base.ElectronTransferDissociation, base.ElectronTransferDissociationValue, (int)base.HigherEnergyCiD, base.HigherEnergyCiDValue);
			// The values are gathered through the base getter into a contiguous buffer that can be
			// pinned.
			int sfCount = base.SourceFragmentationInfoCount;
			double[] sfValues = new double[sfCount];
			for (int i = 0; i < sfCount; i++)
			{
				sfValues[i] = GetSourceFragmentationInfo(i);
			}
			fixed (double* pValues = sfValues)
			{
				Module1.CScanEvent_SetSourceFragmentation(pScanEvent, (int)base.SourceFragmentation, (int)base.SourceFragmentationType, (int)base.SfMultiplex, (int)base.SfParam_A, (int)base.SfParam_B, (int)base.SfParam_F, (int)base.SfParam_R, (int)base.SfParam_V, sfCount, pValues);
			}
			// The source fragmentation ranges are split back into parallel low and high arrays,
			// the reverse of what the constructor does.
			int sfRangeCount = sourceFragmentationMassRanges.Length;
			double[] sfLows = new double[sfRangeCount];
			double[] sfHighs = new double[sfRangeCount];
			for (int i = 0; i < sfRangeCount; i++)
			{
				sfLows[i] = sourceFragmentationMassRanges[i].Low;
				sfHighs[i] = sourceFragmentationMassRanges[i].High;
			}
			fixed (double* pLows = sfLows, pHighs = sfHighs)
			{
				Module1.CScanEvent_SetSourceFragmentationMassRanges(pScanEvent, sfRangeCount, pLows, pHighs);
			}
			int count = base.MassCount;
			double[] masses = new double[count];
			double[] energies = new double[count];
			uint[] energyValidEx = new uint[count];
			double[] widths = new double[count];
			int[] rangeValidity = new int[count];
			double[] firstMasses = new double[count];
			double[] lastMasses = new double[count];
			for (int j = 0; j < count; j++)
			{
				masses[j] = GetMass(j);
				energies[j] = GetEnergy(j);
				// Uses the same layout the constructor decodes: 4096 (bit 12) for multiple
				// activation, the activation shifted one bit left, and the energy flag in bit 0.
				energyValidEx[j] = (uint)((GetIsMultipleActivation(j) ? 4096 : 0) | ((int)GetActivation(j) << 1) | (int)GetEnergyValid(j));
				widths[j] = GetIsolationWidth(j);
				bool? validity = GetPrecursorRangeValidity(j);
				rangeValidity[j] = validity.HasValue ? (validity.Value ? 1 : 0) : -1;
				firstMasses[j] = GetFirstPrecursorMass(j);
				lastMasses[j] = GetLastPrecursorMass(j);
			}
			fixed (double* pMasses = masses, pEnergies = energies, pWidths = widths, pFirst = firstMasses, pLast = lastMasses)
			{
				fixed (uint* pEnergyValidEx = energyValidEx)
				{
					fixed (int* pRangeValidity = rangeValidity)
					{
						Module1.CScanEvent_SetPrecursors(pScanEvent, count, pMasses, pEnergies, pEnergyValidEx, pWidths, pRangeValidity, pFirst, pLast);
					}
				}
			}
			// Mass ranges are written last, mirroring the constructor's read order.
			int rangeCount = base.MassRangeCount;
			double[] lows = new double[rangeCount];
			double[] highs = new double[rangeCount];
			for (int k = 0; k < rangeCount; k++)
			{
				Range range = GetMassRange(k);
				lows[k] = range.Low;
				highs[k] = range.High;
			}
			fixed (double* pLows = lows, pHighs = highs)
			{
				Module1.CScanEvent_SetMassRanges(pScanEvent, rangeCount, pLows, pHighs);
			}
		}

		/// <summary>
		/// An index outside the widths, including any index before the array has grown, reads as
		/// 0.0 instead of throwing.
		/// </summary>
		public double GetIsolationWidth(int index)
		{
			if (index >= 0 && index < isolationWidths.Length)
			{
				return isolationWidths[index];
			}
			return 0.0;
		}

		/// <summary>
		/// Returns false and stores nothing when the index is outside the current widths.
		/// </summary>
		public bool SetIsolationWidth(int index, double value)
		{
			if (index >= 0 && index < isolationWidths.Length)
			{
				isolationWidths[index] = value;
				return true;
			}
			return false;
		}

		public int SourceFragmentationMassRangeCount
		{
			get
			{
				return sourceFragmentationMassRanges.Length;
			}
			set
			{
				// A negative count is ignored; Array.Resize keeps existing ranges up to the new
				// length and fills new slots with the default Range value.
				if (value >= 0)
				{
					if (sourceFragmentationMassRanges == null)
					{
						sourceFragmentationMassRanges = new Range[value];
					}
					else
					{
						Array.Resize(ref sourceFragmentationMassRanges, value);
					}
				}
			}
		}

		public Range GetSourceFragmentationMassRange(int index)
		{
			if (index >= 0 && index < sourceFragmentationMassRanges.Length)
			{
				return sourceFragmentationMassRanges[index];
			}
			// An out-of-range index returns a new zero-width range at 0 rather than throwing.
			return new Range(0.0, 0.0);
		}

		public bool SetSourceFragmentationMassRange(int index, Range value)
		{
			if (index >= 0 && index < sourceFragmentationMassRanges.Length)
			{
				sourceFragmentationMassRanges[index] = value;
				return true;
			}
			return false;
		}

		public int MassCalibratorCount
		{
			get
			{
				return massCalibrators.Length;
			}
			set
			{
				// A negative count is ignored; growing keeps the existing calibrators and adds
				// zeros, and shrinking drops the tail, e.g. {1.5, 2.5, 3.5} resized to 2 keeps
				// {1.5, 2.5}.
				if (value >= 0)
				{
					if (massCalibrators == null)
					{
						massCalibrators = new double[value];
					}
					else
					{
						Array.Resize(ref massCalibrators, value);
					}
				}
			}
		}

		public double GetMassCalibrator(int index)
		{
			if (index >= 0 && index < massCalibrators.Length)
			{
				return massCalibrators[index];
			}
			return 0.0;
		}

		public bool SetMassCalibrator(int index, double value)
		{
			if (index >= 0 && index < massCalibrators.Length)
			{
				massCalibrators[index] = value;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Base hook that receives the new precursor count: the isolation widths are resized to
		/// match, keeping widths at surviving indices, and a negative count leaves them unchanged.
		/// </summary>
		protected override void OnInitializeMassArrays(int count)
		{
			if (count >= 0)
			{
				if (isolationWidths == null)
				{
					isolationWidths = new double[count];
				}
				else
				{
					Array.Resize(ref isolationWidths, count);
				}
			}
		}

		/// <summary>
		/// Nothing to resize, because this class keeps no array tied to the source fragmentation
		/// value count.
		/// </summary>
		protected override void OnInitializeFragmentationInfoArrays(int count)
		{
		}

		/// <summary>
		/// Performs the same isolation-width resize as OnInitializeMassArrays.
		/// </summary>
		private void ResizeLocalMassArrays(int size)
		{
			if (size < 0)
			{
				return;
			}
			if (isolationWidths == null)
			{
				isolationWidths = new double[size];
				return;
			}
			Array.Resize(ref isolationWidths, size);
		}
	}
}
