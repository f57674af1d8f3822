namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// Kind of raw file that a ScanDependents result describes (ScanDependents.RawFileInstrumentType).
	/// Nothing in this library names a member, so none is declared; the default value is 0.
	/// </summary>
	public enum RawFileClassification
	{
	}
}
