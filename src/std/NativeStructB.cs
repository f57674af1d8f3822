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
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeStructB
	{
		[SpecialName]
		public unsafe static void Copy(NativeStructB* ignored, NativeStructB* origin)
		{
		}
	}
}
