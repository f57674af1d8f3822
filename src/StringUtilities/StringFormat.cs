/*
 * Flags for trimming and aligning text, each trim or align flag one bit.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Microsoft.VisualC;

namespace StringUtilities
{
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct StringFormat
	{
		[Flags]
		public enum FormatFlags : uint
		{
			TrimLeft = 1u,
			TrimRight = 2u,
			AlignLeft = 65536u,
			AlignRight = 131072u,
			/// <summary>
			/// 65538 sets the same bits as AlignLeft | TrimRight.
			/// </summary>
			AlignNone = 65538u
		}
	}
}
