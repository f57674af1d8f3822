namespace ThermoFisher.Foundation.IO
{
    /// <summary>
    /// Helpers shared by the device and processing classes.
    /// </summary>
    internal static class XcaliburCommon
    {
        /// <summary>
        /// Maps a spectrum packet type onto the native packet type code (PacketType).
        /// </summary>
        internal static int GetSpectrumTypeValue(XcaliburSpectrumPacketType packetType)
        {
            switch (packetType)
            {
                case XcaliburSpectrumPacketType.XPdaAqrData:
                    return (int) PacketType.PDA_AQR_DATA;

                case XcaliburSpectrumPacketType.XPdaAqrProfileIndex:
                    return (int) PacketType.PDA_AQR_PROFILE_INDEX;

                case XcaliburSpectrumPacketType.XPdaAsrData:
                    return (int) PacketType.PDA_ASR_DATA;

                case XcaliburSpectrumPacketType.XPdaAsrProfileIndex:
                    return (int) PacketType.PDA_ASR_PROFILE_INDEX;

                case XcaliburSpectrumPacketType.XChannelUvData:
                    return (int) PacketType.CHANNEL_UV_DATA;

                case XcaliburSpectrumPacketType.XMsAnalogData:
                    return (int) PacketType.MS_ANALOG_DATA;
            }
            return -1;
        }
    }
}
