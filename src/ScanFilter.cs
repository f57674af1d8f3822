/*
 * Describes a scan filter: the same scan settings as an event, most of which can be left as Any,
 * plus filter-only data such as accurate-mass mode, mass precision, resolution, compensation
 * voltages and a flag for each source fragmentation value. A filter starts empty and is then
 * filled in one of two ways: from a ScanEvent by ScanEventToFilter, which widens some Off or
 * NotValid settings to Any, or from text by FromString and its private helpers. ToCFilter writes
 * it to native code. The valid flags follow the base source fragmentation value count through
 * OnInitializeFragmentationInfoArrays. In parsed text, a precursor flagged as multiple activation
 * repeats the mass of the entry before it, which UniqueMassCount and
 * IndexToMultipleActivationIndex take into account.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ThermoFisher.Foundation.IO
{
	[Serializable]
	public class ScanFilter : ScanEventBase, ICloneable
	{
		/// <summary>
		/// Unlike EventAccurateMass, this has On and Any; ToCFilter sends the numbers to native
		/// code as ints.
		/// </summary>
		public enum FilterAccurateMass
		{
			Any = 4,
			On = 1,
			Off = 0,
			External = 3,
			Internal = 2
		}

		/// <summary>
		/// FromString marks parsed values Energy and ScanEventToFilter marks copied values Any;
		/// because Energy is 0, slots added by Array.Resize start as Energy.
		/// </summary>
		public enum SourceFragmentationInfoValidType
		{
			Any = 1,
			Energy = 0
		}

		private FilterAccurateMass accurateMass;

		/// <summary>
		/// Stays -1 unless FromString finds precursor masses, in which case it holds the most
		/// decimal places seen.
		/// </summary>
		private int massPrecision;

		/// <summary>
		/// Sent to native code as the voltage count; only the CompensationVoltageValues setter
		/// changes it, and that setter also reallocates the array to the same length.
		/// </summary>
		private int _compensationVoltageValues;

		private double massResolution;

		private string localeName;

		/// <summary>
		/// Passed to native code unchanged by ToCFilter; nothing here reads its bits.
		/// </summary>
		private uint metaFilters;

		private SourceFragmentationInfoValidType[] m_sourceFragmentationInfoValid;

		private double[] _compensationVoltages;

		public override object Clone()
		{
			ScanFilter copy = (ScanFilter)base.Clone();
			// Both arrays are cloned after the base copy, so the copy's flags and voltages can
			// change without touching this filter.
			copy.m_sourceFragmentationInfoValid = (SourceFragmentationInfoValidType[])m_sourceFragmentationInfoValid.Clone();
			copy._compensationVoltages = (double[])_compensationVoltages.Clone();
			return copy;
		}

		public ScanFilter()
		{
			// Defaults differ from ScanEvent: accurate mass Any, scan type index and mass
			// precision -1, resolution 0.1, and both arrays empty so Length checks and Clone work.
			massPrecision = -1;
			accurateMass = FilterAccurateMass.Any;
			base.ScanTypeIndex = -1;
			massResolution = 0.1;
			_compensationVoltages = new double[0];
			if (m_sourceFragmentationInfoValid == null)
			{
				m_sourceFragmentationInfoValid = new SourceFragmentationInfoValidType[0];
			}
			else
			{
				Array.Resize(ref m_sourceFragmentationInfoValid, 0);
			}
		}

		public bool ScanEventToFilter(ScanEvent scanEvent)
		{
			// A null event returns false and leaves every field unchanged.
			if (scanEvent == null)
			{
				return false;
			}
			// NotValid on the event becomes Any on the filter, and any other value is copied as it
			// is; Wideband and Detector follow the same rule below.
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
			// Off becomes Any, not Off; a value outside the three named cases leaves accurateMass
			// as it was.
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
			// Scan type index, polarity, ionization mode and Corona are copied with no widening.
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
			int cappedOrder;
			// An MS order at or above 100 is capped at 100, e.g. 150 becomes 100; lower values,
			// negative ones included, are copied.
			if ((int)scanEvent.MSOrder >= 100)
			{
				cappedOrder = 100;
			}
			else
			{
				cappedOrder = (int)scanEvent.MSOrder;
			}
			base.MSOrder = (MSOrderType)cappedOrder;
			base.ScanMode = scanEvent.ScanMode;
			base.ScanData = scanEvent.ScanData;
			// Values are copied only when the event's option is not Off and it has at least one
			// value; otherwise option and type become Any, and the filter's existing values and
			// count are left as they were.
			if (scanEvent.SourceFragmentation != SourceFragmentationOption.Off && scanEvent.SourceFragmentationInfoCount > 0)
			{
				base.SourceFragmentation = scanEvent.SourceFragmentation;
				base.SourceFragmentationType = scanEvent.SourceFragmentationType;
				// The number of values copied depends on the type: NoValue and Any copy none,
				// SingleValue one, Ramp two, and SIM all that the event has; every copied value
				// gets the valid flag Any.
				switch (scanEvent.SourceFragmentationType)
				{
				case SourceFragmentationValueType.NoValue:
					base.SourceFragmentationInfoCount = 0;
					break;
				case SourceFragmentationValueType.SingleValue:
				{
					base.SourceFragmentationInfoCount = 1;
					SetSourceFragmentationInfo(0, scanEvent.GetSourceFragmentationInfo(0));
					// The Length check skips the flag write when the flags array has no slot at
					// that index.
					SourceFragmentationInfoValidType[] validFlags = m_sourceFragmentationInfoValid;
					if (0 < validFlags.Length)
					{
						validFlags[0] = SourceFragmentationInfoValidType.Any;
					}
					break;
				}
				case SourceFragmentationValueType.Ramp:
				{
					base.SourceFragmentationInfoCount = 2;
					SetSourceFragmentationInfo(0, scanEvent.GetSourceFragmentationInfo(0));
					SourceFragmentationInfoValidType[] validFlags = m_sourceFragmentationInfoValid;
					if (0 < validFlags.Length)
					{
						validFlags[0] = SourceFragmentationInfoValidType.Any;
					}
					SetSourceFragmentationInfo(1, scanEvent.GetSourceFragmentationInfo(1));
					validFlags = m_sourceFragmentationInfoValid;
					if (1 < validFlags.Length)
					{
						validFlags[1] = SourceFragmentationInfoValidType.Any;
					}
					break;
				}
				case SourceFragmentationValueType.Any:
					base.SourceFragmentationInfoCount = 0;
					break;
				case SourceFragmentationValueType.SIM:
				{
					// SetSourceFragmentationInfoValid is bounds-checked, so a flag with no slot is
					// skipped without error.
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
			// TurboScan, Lock, Ultra, Enhanced, ECD and MPD widen Off to Any; PhotoIonization,
			// PQD, ETD, HCD and the Sf settings are copied unchanged, Off included.
			if (scanEvent.TurboScan == TurboScanType.Off)
			{
				base.TurboScan = TurboScanType.Any;
			}
			else
			{
				base.TurboScan = scanEvent.TurboScan;
			}
			// Precursors are copied one entry at a time after MassCount is set; isolation widths
			// are not copied because this class keeps none.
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
				SetMassRange(k, scanEvent.GetMassRange(k));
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
			// There is no failure path after the null check, so any non-null event returns true.
			base.Name = scanEvent.Name;
			return true;
		}

		public static ScanFilter FromString(string from)
		{
			// Rounds parsed numbers to 10 decimal places.
			return FromString(from, 10);
		}

		/// <summary>
		/// Parses filter text such as "FTMS + p ESI d Full ms2 445.12@cid35.00 [100.00-1000.00]"
		/// (case does not matter). Tokens, separated by spaces: mass analyzer (ITMS, TQMS, SQMS,
		/// TOFMS, FTMS, Sector); polarity (+, -); scan data (p profile, c centroid); ionization
		/// (EI, CI, FAB, ESI, APCI, NSI, TSP, FD, MALDI, GD); flags, each also as !flag for off:
		/// corona, pi, d (dependent), w (wideband), t (turbo), lock, u (ultra), E (enhanced), ecd,
		/// mpd, pqd, etd, hcd (these five may carry =value), sid (sid=value, sid=low-high for a
		/// ramp), msx, a, b, f, r, v (source fragmentation parameters); det=value (!det: not
		/// valid); AM, !AM, AMI, AME (accurate mass on, off, internal, external); BSCAN, ESCAN;
		/// FFR1, FFR2; cv=value (compensation voltage, may repeat); scan mode (Full, Z or Zoom,
		/// SIM, SRM, CRM, Q1MS, Q3MS); MS order (ms, ms2 ... ms10, pr, cnl, cng); precursors
		/// mass[@activation[energy]]..., where each further @ adds a multiple-activation entry on
		/// the same mass and activation is cid, mpd, ecd, pqd, etd, hcd, sa, ptr, netd, nptr or
		/// uvpd; last, the scan mass ranges [low-high, low-high, mass]. A setting that is not in
		/// the text stays Any.
		/// Numbers are read in the invariant culture and rounded to <paramref name="precision"/>
		/// decimal places (0 to 15). MassPrecision becomes the most decimal places written in a
		/// precursor mass, at most <paramref name="precision"/>; without precursors it stays -1.
		/// Returns null for null or blank text and for text that does not parse.
		/// </summary>
		public static ScanFilter FromString(string from, int precision)
		{
			if (from == null)
			{
				return null;
			}
			string text = from.Trim();
			if (text.Length == 0)
			{
				return null;
			}
			// Math.Round accepts only 0 to 15 digits, so the precision is clamped, e.g. 20 becomes
			// 15 and -3 becomes 0.
			int digits = Math.Min(Math.Max(precision, 0), 15);
			ScanFilter filter = new ScanFilter();
			// Mass ranges are parsed first and then cut off, so the token loop sees only the text
			// before '['. The first ']' after it must be the last character, so '[100-200] ms' and
			// an unclosed '[100-200' both return null.
			int open = text.IndexOf('[');
			if (open >= 0)
			{
				int close = text.IndexOf(']', open);
				if (close != text.Length - 1)
				{
					return null;
				}
				string[] rangeTexts = text.Substring(open + 1, close - open - 1).Split(',');
				Range[] ranges = new Range[rangeTexts.Length];
				for (int i = 0; i < rangeTexts.Length; i++)
				{
					string rangeText = rangeTexts[i].Trim();
					// The dash search starts at index 1 so a leading minus is read as a sign:
					// '-5-10' gives -5 to 10 and '250' gives 250 to 250, while '100-' and an empty
					// entry as in '[]' fail to parse and return null.
					int dash = rangeText.IndexOf('-', 1 < rangeText.Length ? 1 : 0);
					double low;
					double high;
					int places;
					if (dash < 0)
					{
						if (!TryParseFilterNumber(rangeText, digits, out low, out places))
						{
							return null;
						}
						high = low;
					}
					else if (!TryParseFilterNumber(rangeText.Substring(0, dash), digits, out low, out places) || !TryParseFilterNumber(rangeText.Substring(dash + 1), digits, out high, out places))
					{
						return null;
					}
					ranges[i] = new Range(low, high);
				}
				filter.MassRangeCount = ranges.Length;
				for (int i = 0; i < ranges.Length; i++)
				{
					filter.SetMassRange(i, ranges[i]);
				}
				text = text.Substring(0, open);
			}
			List<double> voltages = new List<double>();
			int massPrecisionFound = -1;
			// Tokens are split on spaces and tabs; each one is lowercased in the invariant culture
			// so keys match regardless of case.
			string[] tokens = text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string token in tokens)
			{
				string word = token.ToLowerInvariant();
				char first = word[0];
				if ((first >= '0' && first <= '9') || first == '.')
				{
					int places;
					if (!filter.AddFilterPrecursors(word, digits, out places))
					{
						return null;
					}
					massPrecisionFound = Math.Max(massPrecisionFound, Math.Min(places, digits));
					continue;
				}
				string key = word;
				string valueText = null;
				// 'key=value' splits at the first '=', e.g. 'cv=15.5' gives key 'cv' and value
				// text '15.5'.
				int equals = word.IndexOf('=');
				if (equals >= 0)
				{
					key = word.Substring(0, equals);
					valueText = word.Substring(equals + 1);
				}
				// A '!' prefix means off only when more follows it, so a bare '!' falls to the
				// default case and fails; '!' cannot combine with '=', so '!ecd=5' returns null.
				bool off = key.Length > 1 && key[0] == '!';
				if (off)
				{
					if (valueText != null)
					{
						return null;
					}
					key = key.Substring(1);
				}
				double value = 0.0;
				int valuePlaces;
				// Values are parsed here for every key except sid, which parses its own text to
				// allow ramps; a bad value returns null even for a key that would reject any
				// value.
				if (valueText != null && key != "sid" && !TryParseFilterNumber(valueText, digits, out value, out valuePlaces))
				{
					return null;
				}
				// plain means neither '!' nor '='; the analyzer, polarity, scan data, ionization,
				// AMI/AME, BSCAN/ESCAN, FFR, scan mode and MS order words accept only this form.
				bool plain = !off && valueText == null;
				// A repeated setting keeps the last token's value; only precursors and cv tokens
				// accumulate.
				switch (key)
				{
				case "itms":
				case "tqms":
				case "sqms":
				case "tofms":
				case "ftms":
				case "sector":
					if (!plain)
					{
						return null;
					}
					switch (key)
					{
					case "itms":
						filter.MassAnalyzer = MassAnalyzerType.ITMS;
						break;
					case "tqms":
						filter.MassAnalyzer = MassAnalyzerType.TQMS;
						break;
					case "sqms":
						filter.MassAnalyzer = MassAnalyzerType.SQMS;
						break;
					case "tofms":
						filter.MassAnalyzer = MassAnalyzerType.TOFMS;
						break;
					case "ftms":
						filter.MassAnalyzer = MassAnalyzerType.FTMS;
						break;
					default:
						filter.MassAnalyzer = MassAnalyzerType.Sector;
						break;
					}
					break;
				case "+":
				case "-":
					if (!plain)
					{
						return null;
					}
					filter.Polarity = (key == "+") ? PolarityType.Positive : PolarityType.Negative;
					break;
				case "p":
				case "c":
					if (!plain)
					{
						return null;
					}
					filter.ScanData = (key == "p") ? ScanDataType.Profile : ScanDataType.Centroid;
					break;
				case "ei":
				case "ci":
				case "fab":
				case "esi":
				case "apci":
				case "nsi":
				case "tsp":
				case "fd":
				case "maldi":
				case "gd":
					if (!plain)
					{
						return null;
					}
					switch (key)
					{
					case "ei":
						filter.IonizationMode = IonizationModeType.ElectronImpact;
						break;
					case "ci":
						filter.IonizationMode = IonizationModeType.ChemicalIonization;
						break;
					case "fab":
						filter.IonizationMode = IonizationModeType.FastAtomBombardment;
						break;
					case "esi":
						filter.IonizationMode = IonizationModeType.ElectroSpray;
						break;
					case "apci":
						filter.IonizationMode = IonizationModeType.AtmosphericPressureChemicalIonization;
						break;
					case "nsi":
						filter.IonizationMode = IonizationModeType.NanoSpray;
						break;
					case "tsp":
						filter.IonizationMode = IonizationModeType.ThermoSpray;
						break;
					case "fd":
						filter.IonizationMode = IonizationModeType.FieldDesorption;
						break;
					case "maldi":
						filter.IonizationMode = IonizationModeType.MatrixAssistedLaserDesorptionIonization;
						break;
					default:
						filter.IonizationMode = IonizationModeType.GlowDischarge;
						break;
					}
					break;
				case "corona":
					if (valueText != null)
					{
						return null;
					}
					filter.Corona = off ? CoronaType.Off : CoronaType.On;
					break;
				case "pi":
					if (valueText != null)
					{
						return null;
					}
					filter.PhotoIonization = off ? PhotoIonizationType.Off : PhotoIonizationType.On;
					break;
				case "d":
					if (valueText != null)
					{
						return null;
					}
					filter.Dependent = off ? DependencyType.Off : DependencyType.On;
					break;
				case "w":
					if (valueText != null)
					{
						return null;
					}
					filter.Wideband = off ? WidebandType.Off : WidebandType.On;
					break;
				case "t":
					if (valueText != null)
					{
						return null;
					}
					filter.TurboScan = off ? TurboScanType.Off : TurboScanType.On;
					break;
				case "lock":
					if (valueText != null)
					{
						return null;
					}
					filter.Lock = off ? LockType.Off : LockType.On;
					break;
				case "u":
					if (valueText != null)
					{
						return null;
					}
					filter.Ultra = off ? UltraType.Off : UltraType.On;
					break;
				case "e":
					if (valueText != null)
					{
						return null;
					}
					filter.Enhanced = off ? EnhancedType.Off : EnhancedType.On;
					break;
				case "ecd":
					// These five accept 'x', 'x=value' or '!x'; without '=' the value stored is
					// 0.0.
					filter.ElectronCaptureDissociation = off ? ElectronCaptureDissociationType.Off : ElectronCaptureDissociationType.On;
					filter.ElectronCaptureDissociationValue = value;
					break;
				case "mpd":
					filter.MultiplePhotonDissociation = off ? MultiplePhotonDissociationType.Off : MultiplePhotonDissociationType.On;
					filter.MultiplePhotonDissociationValue = value;
					break;
				case "pqd":
					filter.PulsedQDissociation = off ? PulsedQDissociationType.Off : PulsedQDissociationType.On;
					filter.PulsedQDissociationValue = value;
					break;
				case "etd":
					filter.ElectronTransferDissociation = off ? ElectronTransferDissociationType.Off : ElectronTransferDissociationType.On;
					filter.ElectronTransferDissociationValue = value;
					break;
				case "hcd":
					filter.HigherEnergyCiD = off ? HigherEnergyCiDType.Off : HigherEnergyCiDType.On;
					filter.HigherEnergyCiDValue = value;
					break;
				case "det":
					// '!det' gives NotValid, 'det=value' gives Valid with that value, and a bare
					// 'det' returns null.
					if (off)
					{
						filter.Detector = DetectorType.NotValid;
					}
					else
					{
						if (valueText == null)
						{
							return null;
						}
						filter.Detector = DetectorType.Valid;
						filter.DetectorValue = value;
					}
					break;
				case "sid":
					if (!filter.SetFilterSourceFragmentation(off, valueText, digits))
					{
						return null;
					}
					break;
				case "msx":
					if (valueText != null)
					{
						return null;
					}
					filter.SfMultiplex = off ? SfMultiplexType.Off : SfMultiplexType.On;
					break;
				case "a":
				case "b":
				case "f":
				case "r":
				case "v":
				{
					if (valueText != null)
					{
						return null;
					}
					SfParamType param = off ? SfParamType.Off : SfParamType.On;
					switch (key)
					{
					case "a":
						filter.SfParam_A = param;
						break;
					case "b":
						filter.SfParam_B = param;
						break;
					case "f":
						filter.SfParam_F = param;
						break;
					case "r":
						filter.SfParam_R = param;
						break;
					default:
						filter.SfParam_V = param;
						break;
					}
					break;
				}
				case "am":
					if (valueText != null)
					{
						return null;
					}
					filter.accurateMass = off ? FilterAccurateMass.Off : FilterAccurateMass.On;
					break;
				case "ami":
				case "ame":
					if (!plain)
					{
						return null;
					}
					filter.accurateMass = (key == "ami") ? FilterAccurateMass.Internal : FilterAccurateMass.External;
					break;
				case "bscan":
				case "escan":
					if (!plain)
					{
						return null;
					}
					filter.SectorScan = (key == "bscan") ? SectorScanType.BSCAN : SectorScanType.ESCAN;
					break;
				case "ffr1":
				case "ffr2":
					if (!plain)
					{
						return null;
					}
					filter.FieldFreeRegion = (key == "ffr1") ? FieldFreeRegionType.FFR1 : FieldFreeRegionType.FFR2;
					break;
				// Each cv token adds a voltage; the voltages are stored after the loop because the
				// count setter replaces the array.
				case "cv":
					if (off || valueText == null)
					{
						return null;
					}
					voltages.Add(value);
					break;
				// 'z' and 'zoom' both reach the default branch below and give Zoom.
				case "full":
				case "z":
				case "zoom":
				case "sim":
				case "srm":
				case "crm":
				case "q1ms":
				case "q3ms":
					if (!plain)
					{
						return null;
					}
					switch (key)
					{
					case "full":
						filter.ScanMode = ScanModeType.Full;
						break;
					case "sim":
						filter.ScanMode = ScanModeType.SIM;
						break;
					case "srm":
						filter.ScanMode = ScanModeType.SRM;
						break;
					case "crm":
						filter.ScanMode = ScanModeType.CRM;
						break;
					case "q1ms":
						filter.ScanMode = ScanModeType.Q1MS;
						break;
					case "q3ms":
						filter.ScanMode = ScanModeType.Q3MS;
						break;
					default:
						filter.ScanMode = ScanModeType.Zoom;
						break;
					}
					break;
				case "pr":
					if (!plain)
					{
						return null;
					}
					filter.MSOrder = MSOrderType.ParentScan;
					break;
				case "cnl":
					if (!plain)
					{
						return null;
					}
					filter.MSOrder = MSOrderType.NeutralLoss;
					break;
				case "cng":
					if (!plain)
					{
						return null;
					}
					filter.MSOrder = MSOrderType.NeutralGain;
					break;
				default:
				{
					// "ms" is MS order 1, "ms2" to "ms10" the higher orders.
					if (!plain || !key.StartsWith("ms", StringComparison.Ordinal))
					{
						return null;
					}
					// NumberStyles.None rejects signs and spaces, so 'ms+2' fails while 'ms05'
					// reads as 5; orders outside 1 to 10, such as 'ms0' or 'ms11', return null,
					// and the order number is cast straight to MSOrderType.
					int order = 1;
					if (key.Length > 2 && !int.TryParse(key.Substring(2), NumberStyles.None, CultureInfo.InvariantCulture, out order))
					{
						return null;
					}
					if (order < 1 || order > 10)
					{
						return null;
					}
					filter.MSOrder = (MSOrderType)order;
					break;
				}
				}
			}
			// Setting the count first allocates the array, and the values then go in by index.
			if (voltages.Count > 0)
			{
				filter.CompensationVoltageValues = voltages.Count;
				for (int i = 0; i < voltages.Count; i++)
				{
					filter.SetCompensationVoltage(i, voltages[i]);
				}
			}
			filter.massPrecision = massPrecisionFound;
			return filter;
		}

		/// <summary>
		/// Reads a number in the invariant culture, rounded to the given decimal places, and tells
		/// how many decimal places the text had.
		/// </summary>
		private static bool TryParseFilterNumber(string text, int digits, out double value, out int places)
		{
			places = 0;
			// Only a leading sign and a decimal point are allowed, so exponents, thousands
			// separators and surrounding spaces all fail.
			if (!double.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
			{
				return false;
			}
			int point = text.IndexOf('.');
			if (point >= 0)
			{
				// Counts every character after the point in the raw text, before rounding:
				// '35.000' gives 3 and '35' gives 0.
				places = text.Length - point - 1;
			}
			// With digits 2, 1.23456 becomes 1.23, while the places reported are still 5.
			value = Math.Round(value, digits);
			return true;
		}

		/// <summary>
		/// Adds the precursor entries of one token "mass[@activation[energy]]...": one entry per
		/// activation, the second and later flagged as multiple activation of the same mass. A
		/// mass without activation gives one entry with activation and energy Any.
		/// </summary>
		private bool AddFilterPrecursors(string token, int digits, out int places)
		{
			// Example: '445.12@cid35@hcd28' gives parts {'445.12', 'cid35', 'hcd28'} and two
			// entries at 445.12, CID with energy 35 and HCD with energy 28, the second flagged as
			// multiple activation.
			string[] parts = token.Split('@');
			double mass;
			if (!TryParseFilterNumber(parts[0], digits, out mass, out places))
			{
				return false;
			}
			// There is always at least one entry, even when the token has no '@'.
			int activationCount = Math.Max(parts.Length - 1, 1);
			ActivationType[] activations = new ActivationType[activationCount];
			double[] energies = new double[activationCount];
			EnergyType[] energyValid = new EnergyType[activationCount];
			if (parts.Length == 1)
			{
				activations[0] = ActivationType.Any;
				energyValid[0] = EnergyType.Any;
			}
			for (int i = 1; i < parts.Length; i++)
			{
				string part = parts[i];
				int letters = 0;
				// The leading run of lowercase letters is the activation name and the rest is the
				// energy; an empty part, as in '445.12@', or unknown letters such as 'cidx' make
				// the token fail.
				while (letters < part.Length && part[letters] >= 'a' && part[letters] <= 'z')
				{
					letters++;
				}
				switch (part.Substring(0, letters))
				{
				case "cid":
					activations[i - 1] = ActivationType.CollisionInducedDissociation;
					break;
				case "mpd":
					activations[i - 1] = ActivationType.MultiPhotonDissociation;
					break;
				case "ecd":
					activations[i - 1] = ActivationType.ElectronCaptureDissociation;
					break;
				case "pqd":
					activations[i - 1] = ActivationType.PulsedQDissociation;
					break;
				case "etd":
					activations[i - 1] = ActivationType.ElectronTransferDissociation;
					break;
				case "hcd":
					activations[i - 1] = ActivationType.HigherEnergyCollisionalDissociation;
					break;
				case "sa":
					activations[i - 1] = ActivationType.SupplementalActivation;
					break;
				case "ptr":
					activations[i - 1] = ActivationType.ProtonTransferReaction;
					break;
				case "netd":
					activations[i - 1] = ActivationType.NegativeElectronTransferDissociation;
					break;
				case "nptr":
					activations[i - 1] = ActivationType.NegativeProtonTransferReaction;
					break;
				case "uvpd":
					activations[i - 1] = ActivationType.UltraVioletPhotoDissociation;
					break;
				default:
					return false;
				}
				// A name with no number after it leaves the energy at 0 and its flag Any.
				if (letters == part.Length)
				{
					energyValid[i - 1] = EnergyType.Any;
				}
				else
				{
					int energyPlaces;
					if (!TryParseFilterNumber(part.Substring(letters), digits, out energies[i - 1], out energyPlaces))
					{
						return false;
					}
					energyValid[i - 1] = EnergyType.Valid;
				}
			}
			// Entries are appended after those from earlier tokens, and only once every part has
			// parsed, so a failing token adds nothing.
			int start = MassCount;
			base.MassCount = start + activationCount;
			for (int j = 0; j < activationCount; j++)
			{
				SetMass(start + j, mass);
				SetActivation(start + j, activations[j]);
				SetEnergy(start + j, energies[j]);
				SetEnergyValid(start + j, energyValid[j]);
				SetIsMultipleActivation(start + j, j > 0);
			}
			return true;
		}

		/// <summary>
		/// Applies a "sid" token: "!sid" is off, "sid" on with any values, "sid=value" one value
		/// and "sid=low-high" a ramp. Parsed values are compared (valid flag Energy).
		/// </summary>
		private bool SetFilterSourceFragmentation(bool off, string valueText, int digits)
		{
			// Off clears the values; FromString has already rejected '!sid=...'.
			if (off)
			{
				base.SourceFragmentation = SourceFragmentationOption.Off;
				base.SourceFragmentationType = SourceFragmentationValueType.Any;
				base.SourceFragmentationInfoCount = 0;
				return true;
			}
			base.SourceFragmentation = SourceFragmentationOption.On;
			if (valueText == null)
			{
				base.SourceFragmentationType = SourceFragmentationValueType.Any;
				base.SourceFragmentationInfoCount = 0;
				return true;
			}
			int places;
			// The dash search starts at index 1, as for mass ranges: 'sid=-5' is a single value
			// -5, 'sid=10-20' is a ramp from 10 to 20, and 'sid=' fails.
			int dash = valueText.IndexOf('-', 1 < valueText.Length ? 1 : 0);
			double[] values;
			if (dash < 0)
			{
				values = new double[1];
				if (!TryParseFilterNumber(valueText, digits, out values[0], out places))
				{
					return false;
				}
				base.SourceFragmentationType = SourceFragmentationValueType.SingleValue;
			}
			else
			{
				values = new double[2];
				if (!TryParseFilterNumber(valueText.Substring(0, dash), digits, out values[0], out places) || !TryParseFilterNumber(valueText.Substring(dash + 1), digits, out values[1], out places))
				{
					return false;
				}
				base.SourceFragmentationType = SourceFragmentationValueType.Ramp;
			}
			// The count is set before the values so slots exist; SetSourceFragmentationInfoValid
			// writes only where the flags array has a slot.
			base.SourceFragmentationInfoCount = values.Length;
			for (int i = 0; i < values.Length; i++)
			{
				SetSourceFragmentationInfo(i, values[i]);
				SetSourceFragmentationInfoValid(i, SourceFragmentationInfoValidType.Energy);
			}
			return true;
		}

		/// <summary>
		/// Writes this filter into a constructed native filter. Precursor energy flags are packed
		/// by EnergyFlagsToFileIOEnergyValidEx; a range validity of null is passed as -1.
		/// </summary>
		internal unsafe void ToCFilter(CFilter* pFilter)
		{
			// _compensationVoltageValues is sent as the voltage count, and the setter keeps it
			// equal to the array length.
			fixed (char* pName = base.Name, pLocale = localeName)
			{
				fixed (double* pVoltages = _compensationVoltages)
				{
					Module1.CFilter_SetFilterInfo(pFilter, (int)accurateMass, massPrecision, massResolution, metaFilters, base.ScanTypeIndex, pName, pLocale, _compensationVoltageValues, pVoltages);
				}
			}
			// Scan type, options and activation options are sent in the same groups and order as
			// in ScanEvent.ToCScanEvent.
			Module1.CFilter_SetScanType(pFilter, (int)base.MassAnalyzer, (int)base.Polarity, (int)base.ScanData, (int)base.IonizationMode, (int)base.ScanMode, (int)base.MSOrder, (int)base.SectorScan, (int)base.FieldFreeRegion);
			Module1.CFilter_SetOptions(pFilter, (int)base.Dependent, (int)base.Wideband, (int)base.Corona, (int)base.TurboScan, (int)base.Lock, (int)base.Ultra, (int)base.Enhanced, (int)base.PhotoIonization, (int)base.Detector, base.DetectorValue);
			Module1.CFilter_SetActivationOptions(pFilter, (int)base.ElectronCaptureDissociation, base.ElectronCaptureDissociationValue, (int)base.MultiplePhotonDissociation, base.MultiplePhotonDissociationValue, (int)base.PulsedQDissociation, base.PulsedQDissociationValue, (int)base.ElectronTransferDissociation, base.ElectronTransferDissociationValue, (int)base.HigherEnergyCiD, base.HigherEnergyCiDValue);
			int sfCount = base.SourceFragmentationInfoCount;
			double[] sfValues = new double[sfCount];
			// Each value's valid flag goes to native code as an int in a parallel array of length
			// sfCount.
			int[] sfValid = new int[sfCount];
			for (int i = 0; i < sfCount; i++)
			{
				sfValues[i] = GetSourceFragmentationInfo(i);
				sfValid[i] = (int)GetSourceFragmentationInfoValid(i);
			}
			fixed (double* pValues = sfValues)
			{
				fixed (int* pValid = sfValid)
				{
					Module1.CFilter_SetSourceFragmentation(pFilter, (int)base.SourceFragmentation, (int)base.SourceFragmentationType, (int)base.SfMultiplex, (int)base.SfParam_A, (int)base.SfParam_B, (int)base.SfParam_F, (int)base.SfParam_R, (int)base.SfParam_V, sfCount, pValues, pValid);
				}
			}
			// Unlike ScanEvent.ToCScanEvent, there are no isolation widths here, so the native
			// precursor call receives one array fewer.
			int count = base.MassCount;
			double[] masses = new double[count];
			double[] energies = new double[count];
			uint[] energyValidEx = new uint[count];
			int[] rangeValidity = new int[count];
			double[] firstMasses = new double[count];
			double[] lastMasses = new double[count];
			for (int j = 0; j < count; j++)
			{
				masses[j] = GetMass(j);
				energies[j] = GetEnergy(j);
				energyValidEx[j] = EnergyFlagsToFileIOEnergyValidEx(GetEnergyValid(j), GetActivation(j), GetIsMultipleActivation(j));
				bool? validity = GetPrecursorRangeValidity(j);
				rangeValidity[j] = validity.HasValue ? (validity.Value ? 1 : 0) : -1;
				firstMasses[j] = GetFirstPrecursorMass(j);
				lastMasses[j] = GetLastPrecursorMass(j);
			}
			fixed (double* pMasses = masses, pEnergies = energies, pFirst = firstMasses, pLast = lastMasses)
			{
				fixed (uint* pEnergyValidEx = energyValidEx)
				{
					fixed (int* pRangeValidity = rangeValidity)
					{
						Module1.CFilter_SetPrecursors(pFilter, count, pMasses, pEnergies, pEnergyValidEx, pRangeValidity, pFirst, pLast);
					}
				}
			}
			// Mass ranges are split into parallel low and high arrays for the last call.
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
				Module1.CFilter_SetMassRanges(pFilter, rangeCount, pLows, pHighs);
			}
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
			// Replaces the array with zeros of the new length and drops earlier voltages, so the
			// count must be set before the values; a negative count makes the allocation throw
			// OverflowException.
			set
			{
				_compensationVoltageValues = value;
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

		/// <summary>
		/// Returns the live array, so changes made through it change the filter's flags.
		/// </summary>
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
			// An out-of-range index reads as Any.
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
		/// Counts the entries not flagged as multiple activation, e.g. flags {false, true, false}
		/// give 2 of 3.
		/// </summary>
		public int UniqueMassCount
		{
			get
			{
				int uniqueCount = MassCount;
				for (int i = 0; i < MassCount; i++)
				{
					if (GetIsMultipleActivation(i))
					{
						uniqueCount--;
					}
				}
				return uniqueCount;
			}
		}

		/// <summary>
		/// Returns the position in the full precursor list of the index-th (0-based) entry not
		/// flagged as multiple activation. With flags {false, true, false, true}, index 1 returns 2
		/// and index 0 returns 0; an index past the last such entry returns MassCount, and a
		/// negative index returns 0.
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

		/// <summary>
		/// Defaults to 0.1 and is sent to native code by ToCFilter; nothing else here uses it.
		/// </summary>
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
			// An out-of-range index reads as 0.0; SetCompensationVoltage returns false for one and
			// stores nothing.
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

		/// <summary>
		/// Empty, because the filter keeps no per-precursor array of its own.
		/// </summary>
		protected override void OnInitializeMassArrays(int count)
		{
		}

		/// <summary>
		/// Keeps one valid flag per source fragmentation value: existing flags survive, new slots
		/// start as Energy (value 0), and a negative count is ignored.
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

		/// <summary>
		/// Performs the same resize as OnInitializeFragmentationInfoArrays.
		/// </summary>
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
		/// Example: energy flag 1, activation 5 and multiple activation true give 4096 | 10 | 1 =
		/// 4107; the 65534 mask clears only bit 0 and leaves 4096 intact.
		/// </summary>
		private uint EnergyFlagsToFileIOEnergyValidEx(EnergyType energyValid, ActivationType activation, bool isMultipleActivation)
		{
			int multipleActivationFlag = 0;
			if (isMultipleActivation)
			{
				multipleActivationFlag = 4096;
			}
			return (uint)((multipleActivationFlag & 65534) | ((int)activation << 1) | (int)energyValid);
		}

		/// <summary>
		/// Reverses the packing: 4107 gives energy flag 1, activation (4107 &gt;&gt; 1) &amp; 0xFF
		/// = 5, and multiple activation true because a bit at 4096 or above is set.
		/// </summary>
		private void FileIOEnergyValidExToEnergyFlags(uint energyValidEx, ref EnergyType energyValid, ref ActivationType activation, ref bool isMultipleActivation)
		{
			isMultipleActivation = ((energyValidEx & 0xFFFFF000u) != 0);
			energyValid = (EnergyType)(energyValidEx & 1);
			activation = (ActivationType)((energyValidEx >> 1) & 0xFF);
		}
	}
}
