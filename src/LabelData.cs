/*
 * Stores peak labels as seven parallel arrays, one entry per peak for mass, intensity, resolution,
 * baseline, noise, charge and option flags, all kept at one length by the Length setter. Data
 * arrives from a native peak block read by the unsafe constructor through SetAllValues, or through
 * the indexed setters. Readers use either the bounds-checked indexed getters and flag tests, or
 * the raw array properties, which have no checks.
 */
namespace ThermoFisher.Foundation.IO
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;

    public class LabelData
    {
		#region Type Definitions

		/// <summary>
		/// Each option is one bit. The Is... methods below test the same bits by position, from bit
		/// 0 for Fragmented up to bit 5 for Saturated.
		/// </summary>
		[Flags]
		public enum LabelOptions : byte
		{
			None = (byte) 0,
			Fragmented = (byte) 1,
			Merged = (byte) 2,
			Reference = (byte) 4,
			Exception = (byte) 8,
			Modified = (byte) 16,
			Saturated = (byte) 32,
		}
		#endregion Type Definitions

		#region Fields
		/// <summary>
		/// Mirrors the arrays' length; every indexed getter and setter checks against this value,
		/// not against the arrays.
		/// </summary>
		private int arrayLength;
		private double[]		massArray;
		private double[]		intensityArray;
		private double[]		resolutionArray;
		private double[]		baselineArray;
		private double[]		noiseArray;
		private double[]		chargeArray;
		private LabelOptions[]	flagsArray;
		#endregion Fields

		#region Methods
		/// <summary>
		/// Writes one entry in every array with no bounds check, so Length must already cover index
		/// or an IndexOutOfRangeException follows.
		/// </summary>
		internal void SetAllValues(int index, double mass, double intensity, double resolution, double baseline, double noise, double charge, LabelOptions flags)
		{
			this.massArray[index] = mass;
			this.intensityArray[index] = intensity;
			this.resolutionArray[index] = resolution;
			this.baselineArray[index] = baseline;
			this.noiseArray[index] = noise;
			this.chargeArray[index] = charge;
			this.flagsArray[index] = flags;
		}
		#endregion Methods

		#region Constructors
		public LabelData(int length)
		{
			this.Length = length;
		}

		public LabelData()
		{
			this.Length = 0;
		}

		/// <summary>
		/// Copies count native label records of 26 bytes each: mass double at 0, intensity,
		/// resolution, baseline and noise floats at 8, 12, 16 and 20, charge at 24 (signed) and the
		/// option bits at 25.
		/// </summary>
		unsafe internal LabelData(int count, LabelPeak* pLabelPeaks)
		{
			// Sizing first gives SetAllValues room for count entries. The float fields widen to
			// double without loss, and the signed charge byte keeps its sign, so a byte of -2 is
			// stored as -2.0.
			this.Length = count;
			byte* pPeak = (byte*)pLabelPeaks;
			for (int index = 0; index < count; index++)
			{
				SetAllValues(index,
					*(double*)pPeak,
					*(float*)(pPeak + 8),
					*(float*)(pPeak + 12),
					*(float*)(pPeak + 16),
					*(float*)(pPeak + 20),
					*(sbyte*)(pPeak + 24),
					(LabelOptions)(*(pPeak + 25)));
				// Advances one packed 26-byte record, so the native block must hold count such
				// records back to back.
				pPeak += 26;
			}
		}
		#endregion Constructors

		#region Properties
		public int Length
		{
			get{ return arrayLength; }

			set
			{
				// A negative value is ignored. If no length was ever accepted, as after new
				// LabelData(-1), the arrays stay null and the array properties return null.
				if (value >= 0)
				{
					arrayLength = value;

					if (this.massArray == null)
					{
						this.massArray = new double[value];
						this.intensityArray = new double[value];
						this.resolutionArray = new double[value];
						this.baselineArray = new double[value];
						this.noiseArray = new double[value];
						this.chargeArray = new double[value];
						this.flagsArray = new LabelOptions[value];
					}
					else
					{
						// Array.Resize allocates new arrays and copies what fits. Growing pads
						// with zero and None, and shrinking drops the tail. Array references
						// fetched earlier no longer see later changes.
						Array.Resize(ref massArray, value);
						Array.Resize(ref intensityArray, value);
						Array.Resize(ref resolutionArray, value);
						Array.Resize(ref baselineArray, value);
						Array.Resize(ref noiseArray, value);
						Array.Resize(ref chargeArray, value);
						Array.Resize(ref flagsArray, value);
					}
				}
			}
		}

		/// <summary>
		/// The array properties hand out the live arrays without bounds checks or copies; writes to
		/// them change this object until the next Length change.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] MassArray { get{ return massArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] IntensityArray { get{ return intensityArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] ResolutionArray { get{ return resolutionArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] BaselineArray { get{ return baselineArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] NoiseArray { get{ return noiseArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] ChargeArray { get{ return chargeArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public LabelOptions[] FlagsArray { get{ return flagsArray; } }
		#endregion Properties

		#region Methods
		public double GetMass(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return massArray[index];
			}

			// An out-of-range index returns 0, which cannot be told apart from a stored 0; compare
			// with Length when the difference matters.
			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetMass(int index, double value)
		{
			// Set methods report an out-of-range index by returning false instead of throwing.
			if (index >= 0 && index < this.arrayLength)
			{
				massArray[index] = value;
				return true;
			}

			return false;
		}

		public double GetIntensity(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return intensityArray[index];
			}

			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetIntensity(int index, double value)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				intensityArray[index] = value;
				return true;
			}
			return false;
		}

		public double GetResolution(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return resolutionArray[index];
			}

			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetResolution(int index, double value)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				resolutionArray[index] = value;
				return true;
			}

			return false;
		}

		public double GetBaseline(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return baselineArray[index];
			}

			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetBaseline(int index, double value)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				baselineArray[index] = value;
				return true;
			}

			return false;
		}

		public double GetNoise(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return noiseArray[index];
			}

			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetNoise(int index, double value)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				noiseArray[index] = value;
				return true;
			}

			return false;
		}

		public double GetCharge(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return chargeArray[index];
			}

			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetCharge(int index, double value)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				chargeArray[index] = value;
				return true;
			}

			return false;
		}

		public LabelOptions GetOptions(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return flagsArray[index];
			}

			// An out-of-range index yields None, matching the false that the Is... tests return
			// for such an index.
			return LabelOptions.None;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetOptions(int index, LabelOptions flags)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				flagsArray[index] = flags;
				return true;
			}

			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsFragmented(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				// Casting to int and masking with 1 tests bit 0; the later tests shift right
				// first. For flags 6 (Merged | Reference), IsMerged and IsReference are true and
				// the others are false.
				return 0 != ((int) this.flagsArray[index] & 0x01);
			}

			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsMerged(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return 0 != (((uint) this.flagsArray[index] >> 1) & 0x01);
			}

			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsReference(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return 0 != (((uint) this.flagsArray[index] >> 2) & 0x01);
			}

			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsException(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return 0 != (((uint) this.flagsArray[index] >> 3) & 0x01);
			}

			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsModified(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return 0 != (((uint) this.flagsArray[index] >> 4) & 0x01);
			}

			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsSaturated(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return 0 != (((uint) this.flagsArray[index] >> 5) & 0x01);
			}

			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool IsValidIndex(int index)
		{
			return (!((uint) index >= (uint) arrayLength));
		}
		#endregion Methods
    }
}
