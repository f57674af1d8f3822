// Stand-in for the missing native engine: the CVirtualMS natives that the managed code calls.
internal partial class Module1
{
    internal static unsafe CRunHeader* getVirtualDeviceDescriptor(CVirtualMS* virtualMS)
    {
        return Module1.getVirtualDeviceDescriptor((CVirtualData*)virtualMS);
    }

    // the device's scan-event table (RawEvents.cs), owned by the device, or null
    internal static unsafe CMSScanEvents* CVirtualMS_GetScanEvents(CVirtualMS* virtualMS)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualMS);
        return device == null ? null : device.Events.Block;
    }

    // append a copy of the scan as the device's next scan (RawWriter.cs): its number, 0 when refused
    internal static unsafe int CVirtualMS_WriteScan(CVirtualMS* virtualMS, CRawScan* scan, CScanEvent* scanEvent)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualMS);
        return device == null ? 0 : device.AppendScan(Module1.Scan(scan), scanEvent == null ? null : Module1.ScanEventOf(scanEvent));
    }

    internal static unsafe void CVirtualData_WriteInstID(CVirtualMS* virtualMS, CInstID* instId)
    {
        Module1.CVirtualData_WriteInstID((CVirtualData*)virtualMS, instId);
    }

    // write the trailer-extra header (a copy), while there are no trailer records
    internal static unsafe void CVirtualMS_WriteTrailerExtraHeader(CVirtualMS* virtualMS, CGenericDataHeader* header)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualMS);
        if (device != null)
        {
            device.WriteLogHeader(device.TrailerExtra, header);
        }
    }

    // append a trailer-extra record for the next scan in order (RawDevice.NextTrailerScan)
    internal static unsafe void CVirtualMS_WriteTrailerExtra(CVirtualMS* virtualMS, byte* record)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualMS);
        if (device != null)
        {
            device.AppendLogRecord(device.TrailerExtra, record, 0.0, device.NextTrailerScan());
        }
    }

    // append a tune record
    internal static unsafe void CVirtualMS_WriteTuneData(CVirtualMS* virtualMS, byte* record)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualMS);
        if (device != null)
        {
            device.AppendLogRecord(device.TuneData, record, 0.0, 0);
        }
    }

    // write the tune header (a copy), while there are no tune records
    internal static unsafe void CVirtualMS_WriteTuneDataHeader(CVirtualMS* virtualMS, CGenericDataHeader* header)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualMS);
        if (device != null)
        {
            device.WriteLogHeader(device.TuneData, header);
        }
    }

    // the device's scan-event table becomes a copy of scanEvents (a file open for writing)
    internal static unsafe void CVirtualMS_WriteScanEvents(CVirtualMS* virtualMS, CMSScanEvents* scanEvents)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)virtualMS);
        if (device != null)
        {
            device.WriteEvents(RawEventTable.Of(scanEvents));
        }
    }

    // the trailer-extra record of scan scanNumber (RawLogs.cs), or null
    internal static unsafe void* getTrailerData(CVirtualMS* virtualMS, int scanNumber)
    {
        return RawDocument.DeviceOf((CVirtualData*)virtualMS).TrailerExtra.ForScan(scanNumber);
    }

    // the trailer-extra header, owned by the device (no fields when there is no trailer extra)
    internal static unsafe CGenericDataHeader* getTrailerDataHeaderInformation(CVirtualMS* virtualMS)
    {
        return RawDocument.DeviceOf((CVirtualData*)virtualMS).TrailerExtra.Header;
    }

    // tune block index (0-based), or null
    internal static unsafe void* getTuneData(CVirtualMS* virtualMS, int index)
    {
        return RawDocument.DeviceOf((CVirtualData*)virtualMS).TuneData.At(index);
    }

    // the tune-data header, owned by the device (no fields when there is no tune data)
    internal static unsafe CGenericDataHeader* getTuneDataHeaderInformation(CVirtualMS* virtualMS)
    {
        return RawDocument.DeviceOf((CVirtualData*)virtualMS).TuneData.Header;
    }

    internal static unsafe int isReferenceExceptionIncluded(CVirtualMS* virtualMS)
    {
        return RawDocument.DeviceOf((CVirtualData*)virtualMS).IncludeReferenceAndException ? 1 : 0;
    }

    // 1 when the device has a trailer-extra log
    internal static unsafe int isTrailerExtraValuesPresent(CVirtualMS* virtualMS)
    {
        return RawDocument.DeviceOf((CVirtualData*)virtualMS).TrailerExtra.Present ? 1 : 0;
    }

    // 1 when the device has tune data
    internal static unsafe int isTuneDataExtraValuesPresent(CVirtualMS* virtualMS)
    {
        return RawDocument.DeviceOf((CVirtualData*)virtualMS).TuneData.Present ? 1 : 0;
    }

    internal static unsafe void setReferenceExceptionIncluded(CVirtualMS* virtualMS, int included)
    {
        RawDocument.DeviceOf((CVirtualData*)virtualMS).SetIncludeReferenceAndException(included != 0);
    }
}
