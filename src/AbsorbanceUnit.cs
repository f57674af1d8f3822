/*
 * Units an absorbance value may carry; Unknown, 0, is the default.
 */
namespace ThermoFisher.Foundation.IO
{
	public enum AbsorbanceUnit
	{
		Unknown = 0,
		AU = 1,
		mAU = 2,
		uAU = 3,
		Other = 4,
		None = 5,
		mUnits = 6,
		uUnits = 7,
		Units = 8
	}
}
