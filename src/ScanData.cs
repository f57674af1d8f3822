/*
 * Holds one scan's peaks as parallel position, intensity and flag arrays sized together by Length,
 * plus the scan number. There are no indexed accessors, so callers work on the arrays directly.
 */
namespace ThermoFisher.Foundation.IO
{
	using System;
	using System.Diagnostics.CodeAnalysis;

	public class ScanData
	{
		#region Fields
		private int arrayLength;
		private int scan;
		private double[] positionsArray;
		private double[] intensitiesArray;
		private PeakOptions[] flagsArray;
		#endregion Fields

		#region Constructors
		public ScanData(int length)
		{
			this.Length = length;
		}

		public ScanData()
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
				// Negative lengths are ignored. Resizing pads new slots with 0 or the default
				// PeakOptions and replaces the arrays, so fetch the array properties again after
				// changing Length.
				if (value >= 0)
				{
					if (this.positionsArray == null)
					{
						positionsArray = new double[value];
					}
					else
					{
						Array.Resize(ref positionsArray, value);
					}

					if (this.intensitiesArray == null)
					{
						intensitiesArray = new double[value];
					}
					else
					{
						Array.Resize(ref intensitiesArray, value);
					}

					if (flagsArray == null)
					{
						flagsArray = new PeakOptions[value];
					}
					else
					{
						Array.Resize(ref flagsArray, value);
					}
					arrayLength = value;
				}
			}
		}

		/// <summary>
		/// Values of 0 or below are dropped, so a scan number that was never set reads 0.
		/// </summary>
		public int ScanNumber { get{ return scan; } set{ if (value > 0) { scan = value; } } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] PositionsArray { get{ return positionsArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public double[] IntensitiesArray { get{ return intensitiesArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public PeakOptions[] FlagsArray { get{ return flagsArray; } }

		#endregion Properties
	}
}
