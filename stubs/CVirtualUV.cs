// Stand-in for the missing native engine: the CVirtualUV natives that the managed code calls, the scan
// writes of the UV-type devices (MSAnalog, Analog, PDA, UV). A CVirtualUV is the block of a device of a
// raw file (CVirtualData.cs); a scan written here becomes one <Scan> of the device (RawScans.cs form):
//   CVirtualUV_SetScanIndexPosition  initializes the index of the device's scan at position index
//                             (0-based) with packet type packetType (a PacketType code); only the
//                             next free position counts
//   CVirtualUV_WriteScanData  appends that scan: one segment whose peaks are the values with their
//                             channel number 1, 2, ... as position, or with profile index records
//                             (tagASR_PROF_INDEX_DATA_PKT, 80 bytes) each valid record's NumberOfPackets
//                             values from DataPos on at the wavelengths WavStart + k * WavStep (a record
//                             whose values do not all lie inside the data is skipped); Packets,
//                             TIC, base peak, channels and wavelength range follow from those peaks.
using System.Xml.Linq;

internal sealed unsafe partial class RawDevice
{
    /// <summary>
    /// The scan index initialized by CVirtualUV_SetScanIndexPosition for the next scan: its position
    /// (-1: none) and packet type.
    /// </summary>
    internal int UVIndexPosition = -1;
    internal int UVIndexPacketType;

    /// <summary>
    /// Appends the scan whose index was initialized; its number, or 0 for a read-only file or no index.
    /// </summary>
    internal int AppendUVScan(double time, double* data, int count, byte* index, int indexCount)
    {
        if (!Writable || UVIndexPosition != Scans.Count || data == null)
        {
            return 0;
        }
        XElement segment = new XElement("Segment");
        int n = index == null ? count : indexCount;
        for (int i = 0; i < n; i++)
        {
            if (index == null)
            {
                AddPeak(segment, i + 1, data[i]);
                continue;
            }
            byte* p = index + i * 80;
            long first = *(long*)(p + 72);
            int packets = *(int*)(p + 64);
            if (*(int*)p == 0 || first < 0 || first + packets > count)
            {
                continue;
            }
            for (int k = 0; k < packets; k++)
            {
                AddPeak(segment, *(double*)(p + 16) + k * *(double*)(p + 32), data[first + k]);
            }
        }
        XElement e = new XElement("Scan", new XAttribute("Number", 0), new XAttribute("PacketType", UVIndexPacketType),
            new XAttribute("StartTime", XmlValues.Num(time)), segment);
        UVIndexPosition = -1;
        RawScanState s = RawScanState.Build(this, ScanRecord.FromXml(e, 0.0), true);
        int number = AppendScan(s, null);
        s.Free();
        return number;
    }

    private static void AddPeak(XElement segment, double position, double value)
    {
        segment.Add(new XElement("Peak", new XAttribute("Position", XmlValues.Num(position)),
            new XAttribute("Intensity", XmlValues.Num(value))));
    }
}

internal partial class Module1
{
    internal static unsafe void CVirtualUV_SetScanIndexPosition(CVirtualUV* virtualUV, int index, int packetType)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualUV);
        if (device != null)
        {
            device.UVIndexPosition = index;
            device.UVIndexPacketType = packetType;
        }
    }

    // the scan number written, 0 when nothing was written (dataSize values; indexCount index records or null)
    internal static unsafe int CVirtualUV_WriteScanData(CVirtualUV* virtualUV, double startTime, double* data, int dataSize, tagASR_PROF_INDEX_DATA_PKT* index, int indexCount)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualUV);
        return device == null ? 0 : device.AppendUVScan(startTime, data, dataSize, (byte*)index, indexCount);
    }

    // assignment: the device virtualUV gets a copy of source's data
    internal static unsafe void CVirtualUV_Assign(CVirtualUV* virtualUV, CVirtualUV* source)
    {
        Module1.CVirtualData_Assign((CVirtualData*)virtualUV, (CVirtualData*)source);
    }

    // destructor: every CVirtualUV is a device of a raw file, freed with the file (RawDocument.Destroy)
    internal static unsafe void CVirtualUV_Destroy(CVirtualUV* virtualUV)
    {
    }

    internal static unsafe _fi_uv_scan_index* CVirtualUV_GetScanIndex(CVirtualUV* virtualUV, int scanNumber)
    {
        // the UV index record of the device's scan scanNumber (RawScans.cs), null when there is no such scan
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualUV);
        return device == null ? null : device.GetUVIndex(scanNumber);
    }
}
