using System;

namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// Per-scan acquisition description. Arrays start empty and out-of-range reads return 0 or an
	/// empty range instead of throwing.
	/// </summary>
	[Serializable]
	public class ScanEvent : ScanEventBase
	{
		public enum EventAccurateMass
		{
			Off = 2,
			External = 1,
			Internal = 0
		}

		private EventAccurateMass accurateMass;

		private bool isValid;

		private bool isCustom;

		private double[] isolationWidths;

		private Range[] sourceFragmentationMassRanges;

		private double[] massCalibrators;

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
		/// Fields are always null at this point, so each branch just creates a zero-length array.
		/// Afterwards the arrays are never null, which the Length checks below rely on.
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
		/// Returns 0.0 for any index outside the current array, including every index before the
		/// mass arrays are sized.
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
		/// Returns false and stores nothing when the index is out of range. The array never grows
		/// here.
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

		/// <summary>
		/// Negative counts are ignored. Resizing keeps existing entries up to the new length and
		/// fills new slots with default ranges.
		/// </summary>
		public int SourceFragmentationMassRangeCount
		{
			get
			{
				return sourceFragmentationMassRanges.Length;
			}
			set
			{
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
			Range result = new Range(0.0, 0.0);
			return result;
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

		/// <summary>
		/// Negative counts are ignored. Growing keeps existing calibrators and appends zeros.
		/// </summary>
		public int MassCalibratorCount
		{
			get
			{
				return massCalibrators.Length;
			}
			set
			{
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
		/// Keeps the isolation widths the same length as the base mass arrays, so index j of a mass
		/// lines up with index j of its width.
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
		/// Source fragmentation arrays have no per-scan companion array in this class.
		/// </summary>
		protected override void OnInitializeFragmentationInfoArrays(int count)
		{
		}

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
