/*
 * Native struct exposed to managed code; its Copy method takes two struct pointers and has an
 * empty body, so a call changes nothing.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using Microsoft.VisualC;

namespace std
{
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct NativeStructA
	{
		[SpecialName]
		public unsafe static void Copy(NativeStructA* ignored, NativeStructA* origin)
		{
		}
	}
}
