/*
 * Packet kinds numbered 8 to 13: data and profile index for two PDA formats, then channel UV and
 * analog data.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
	public enum PacketType
	{
		MS_ANALOG_DATA = 13,
		CHANNEL_UV_DATA = 12,
		PDA_ASR_PROFILE_INDEX = 11,
		PDA_ASR_DATA = 10,
		PDA_AQR_PROFILE_INDEX = 9,
		PDA_AQR_DATA = 8
	}
}
