/*
 * Kinds of sample a row can hold; SampleUnknown, 0, is the default value.
 */
namespace ThermoFisher.Foundation.IO
{
	public enum SampleType
	{
		SampleUnknown = 0,
		SampleBlank = 1,
		SampleQC = 2,
		SampleStdClear = 3,
		SampleStdUpdate = 4,
		SampleStdBracket = 5,
		SampleStdBracketStart = 6,
		SampleStdBracketEnd = 7,
		SampleProgram = 8
	}
}
