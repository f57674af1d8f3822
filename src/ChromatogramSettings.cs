/*
 * Holds the options for one chromatogram trace: the trace kind, an optional scan filter, a list of
 * mass ranges, a delay, a fragment mass, a reference flag and compound names. Callers size the
 * mass range list through MassRangeCount or MassRanges, then read or write entries by index. Clone
 * gives the copy its own filter but leaves both arrays shared with the original.
 */
namespace ThermoFisher.Foundation.IO
{
	using System;
	using System.Runtime.InteropServices;

	[Serializable]
	public class ChromatogramSettings : ICloneable
	{
		#region Type Definitions

		/// <summary>
		/// Values form groups, each bracketed by Start and End markers that lie outside the group:
		/// MS traces 0 to 3 between -1 and 4, analog 11 to 14 between 10 and 15, PDA 21 to 23
		/// between 20 and 24, UV 31 to 34 between 30 and 35, and A2D 41 to 44 between 40 and 45.
		/// EndAllChromatogramTraces is 46, and members are listed out of numeric order.
		/// </summary>
		public enum TraceType
		{
			MassRange = 0,
			TIC = 1,
			BasePeak = 2,
			Fragment = 3,
			EndMSChromatogramTraces = 4,
			StartPDAChromatogramTraces = 20,
			EndPDAChromatogramTraces = 24,
			SpectrumMax = 23,
			TotalAbsorbance = 22,
			WavelengthRange = 21,
			EndAllChromatogramTraces = 46,
			EndPCA2DChromatogramTraces = 45,
			ChromatogramA2DChannel4 = 44,
			ChromatogramA2DChannel3 = 43,
			A2DChannel2 = 42,
			A2DChannel1 = 41,
			StartPCA2DChromatogramTraces = 40,
			EndUVChromatogramTraces = 35,
			ChannelD = 34,
			ChannelC = 33,
			ChannelB = 32,
			ChannelA = 31,
			StartUVChromatogramTraces = 30,
			EndAnalogChromatogramTraces = 15,
			Analog4 = 14,
			Analog3 = 13,
			Analog2 = 12,
			Analog1 = 11,
			StartAnalogChromatogramTraces = 10,
			StartMSChromatogramTraces = -1
		}

		#endregion Type Definitions

		#region Fields

		private TraceType trace;
		private ScanFilter filter;
		private Range[] massRanges;
		private double delayInMin;
		private double fragmentMass;
		private bool includeReference;
		private string[] compoundNames;

		#endregion Fields

		#region ICloneable Members

		public virtual object Clone()
		{
			// MemberwiseClone copies every field, so massRanges and compoundNames stay shared with
			// the original; only the filter is replaced by the result of its own Clone, and a null
			// filter stays null.
			ChromatogramSettings peer = (ChromatogramSettings) this.MemberwiseClone();

			if (filter != null)
			{
				peer.filter = (ScanFilter) filter.Clone();
			}
			return peer;
		}

		#endregion

		#region Constructors

		public ChromatogramSettings(TraceType traceType, ScanFilter scanFilter)
		{
			trace = traceType;
			filter = scanFilter;
			compoundNames = null;
		}

		public ChromatogramSettings(TraceType traceType)
		{
			trace = traceType;
			compoundNames = null;
		}

		public ChromatogramSettings()
		{
			trace = TraceType.TIC;
			compoundNames = null;
		}

		#endregion Constructors

		#region Properties

		public TraceType Trace
		{
			get{ return trace; }
			set{ trace = value; }
		}

		public bool IncludeReference { [return: MarshalAs(UnmanagedType.U1)] get{ return includeReference; } [param: MarshalAs(UnmanagedType.U1)] set{ includeReference = value; } }

		public ScanFilter Filter
		{
			get{ return filter; }
			set{ filter = value; }
		}

		public double DelayInMin
		{
			get{ return delayInMin; }
			set{ delayInMin = value; }
		}

		public double FragmentMass
		{
			get{ return fragmentMass; }
			set{ fragmentMass = value; }
		}

		public Range GetMassRange(int index)
		{
			Range[] msRanges = massRanges;
			if (msRanges != null)
			{
				if (index >= 0 && index < msRanges.Length)
				{
					return msRanges[index];
				}
			}

			// An out-of-range index, or having no ranges at all, yields the sentinel (-1, -1)
			// rather than an exception.
			Range range = new Range(-1.0, -1.0);
			return range;
		}

		/// <summary>
		/// Writes only into slots that already exist. An index outside 0 to MassRangeCount - 1 is
		/// dropped without notice, so size the list through MassRangeCount first.
		/// </summary>
		public void SetMassRange(int index, Range range)
		{
			Range[] msRanges = massRanges;
			if (msRanges != null)
			{
				if (index >= 0 && index < msRanges.Length)
				{
					msRanges[index] = range;
				}
			}
		}

		public int MassRangeCount
		{
			get
			{
				if (massRanges == null)
				{
					return 0;
				}

				return (massRanges.Length);
			}

			set
			{
				if (massRanges == null)
				{
					// A negative value throws, either here or in Array.Resize. Resizing keeps
					// existing entries up to the new length, and added slots hold the default
					// Range value.
					massRanges = new Range[value];
				}
				else
				{
					Array.Resize(ref massRanges, value);
				}
			}
		}

		public Range[] MassRanges
		{
			get{ return massRanges; }
			// Unlike CompoundNames, this stores the caller's array itself, so later changes to
			// that array show here.
			set{ massRanges = value; }
		}

		public string[] CompoundNames
		{
			get{ return compoundNames; }

			set
			{

				// A null value throws here. A copy is stored, so later changes to the caller's
				// array do not reach it.
				int count = value.Length;
				compoundNames = new string[count];
				for (int current = 0; current < count; current++)
				{
					compoundNames[current] = value[current];
				}
			}
		}
		#endregion Properties
	}
}
