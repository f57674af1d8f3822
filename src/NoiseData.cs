/*
 * Holds per-point noise data as three parallel arrays for mass, baseline and noise, sized together
 * by Length. The indexed getters and setters check the index against Length and fall back to 0 or
 * false. The array properties return the live arrays for bulk access.
 */
namespace ThermoFisher.Foundation.IO
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;

	public class NoiseData
	{
		#region Fields
		private int arrayLength;
		private double[] massArray;
		private double[] baselineArray;
		private double[] noiseArray;
		#endregion Fields

		#region Constructors
		public NoiseData(int length)
		{
			this.Length = length;
		}

		public NoiseData()
		{
			this.Length = 0;
		}
		#endregion Constructors

		#region Properties
		public int Length
		{
			get{ return arrayLength; }

			set
			{
				// Negative values are ignored, and after new NoiseData(-1) the arrays remain null.
				// Growing pads with zeros and shrinking drops the tail. Each resize produces new
				// arrays, so earlier references from the array properties stop tracking this
				// object.
				if (value >= 0)
				{
					arrayLength = value;

					if (this.massArray == null)
					{
						this.massArray = new double[value];
						this.baselineArray = new double[value];
						this.noiseArray = new double[value];
					}
					else
					{
						Array.Resize(ref massArray, value);
						Array.Resize(ref baselineArray, value);
						Array.Resize(ref noiseArray, value);
					}
				}
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] MassArray { get{ return massArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] NoiseArray { get{ return noiseArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] BaselineArray { get{ return baselineArray; } }
		#endregion Properties

		#region Methods
		public double GetMass(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return massArray[index];
			}

			// An out-of-range index returns 0, the same as a stored zero, so check Length when the
			// difference matters.
			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetMass(int index, double value)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				massArray[index] = value;
				return true;
			}

			// An out-of-range index writes nothing and returns false.
			return false;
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

		public double GetNoise(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return noiseArray[index];
			}
			// The noise and baseline getters follow the same rule as GetMass.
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

		public double GetBaseline(int index)
		{
			if (index >= 0 && index < this.arrayLength)
			{
				return baselineArray[index];
			}

			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool IsValidIndex(int index)
		{
			return (!((uint) index >= (uint) arrayLength));
		}
		#endregion Methods
	}
}
