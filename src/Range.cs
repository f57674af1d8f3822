using System;

namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// A low..high pair, such as a mass range of a scan segment or a filter. It is a value type:
	/// arrays of ranges start filled with 0..0 ranges.
	/// </summary>
	[Serializable]
	public struct Range
	{
		private double low;

		private double high;

		public Range(double low, double high)
		{
			this.low = low;
			this.high = high;
		}

		public double Low
		{
			get
			{
				return low;
			}
		}

		public double High
		{
			get
			{
				return high;
			}
		}
	}
}
