/*
 * Keeps a log as two parallel string arrays, labels and values, sized together by the Length
 * setter; entry i of each array forms one label-value pair.
 */
namespace ThermoFisher.Foundation.IO
{
	using System;
	using System.Diagnostics.CodeAnalysis;

    public class LogData
    {
		#region Fields
		private int arrayLength;
		private string[] labelsArray;
		private string[] valuesArray;
		#endregion Fields

		#region Constructors
		public LogData(int length)
		{
			this.Length = length;
		}

		public LogData()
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
				// A negative length is ignored. Resizing keeps the entries that fit, fills new
				// slots with null and replaces both arrays, so references taken earlier from
				// LabelsArray or ValuesArray go stale.
				if (value >= 0)
				{
					if (this.labelsArray == null)
					{
						labelsArray = new string[value];
					}
					else
					{
						Array.Resize(ref labelsArray, value);
					}

					if (valuesArray == null)
					{
						valuesArray = new string[value];
					}
					else
					{
						Array.Resize(ref valuesArray, value);
					}

					arrayLength = value;
				}
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public string[] LabelsArray { get{ return labelsArray; } }

		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public string[] ValuesArray { get{ return valuesArray; } }

		#endregion Properties
    }
}
