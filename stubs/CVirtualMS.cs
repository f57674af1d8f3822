// Stand-in for the missing native engine: the CVirtualMS natives that the managed code calls.
internal partial class Module1
{
    internal static unsafe CRunHeader* getVirtualDeviceDescriptor(CVirtualMS* a0)
    {
        return Module1.getVirtualDeviceDescriptor((CVirtualData*)a0);
    }

    // the device's scan-event table (RawEvents.cs), owned by the device, or null
    internal static unsafe CMSScanEvents* CVirtualMS_GetScanEvents(CVirtualMS* a0)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)a0);
        return device == null ? null : device.Events.Block;
    }

    // append a copy of scan a1 as the device's next scan (RawWriter.cs): its number, 0 when refused
    internal static unsafe int CVirtualMS_WriteScan(CVirtualMS* a0, CRawScan* a1, CScanEvent* a2)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)a0);
        return device == null ? 0 : device.AppendScan(Module1.Scan(a1), a2 == null ? null : Module1.ScanEventOf(a2));
    }

    internal static unsafe void CVirtualData_WriteInstID(CVirtualMS* a0, CInstID* a1)
    {
        Module1.CVirtualData_WriteInstID((CVirtualData*)a0, a1);
    }

    // write the trailer-extra header (a copy), while there are no trailer records
    internal static unsafe void CVirtualMS_WriteTrailerExtraHeader(CVirtualMS* a0, CGenericDataHeader* a1)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)a0);
        if (device != null)
        {
            device.WriteLogHeader(device.TrailerExtra, a1);
        }
    }

    // append a trailer-extra record for the next scan in order (RawDevice.NextTrailerScan)
    internal static unsafe void CVirtualMS_WriteTrailerExtra(CVirtualMS* a0, byte* a1)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)a0);
        if (device != null)
        {
            device.AppendLogRecord(device.TrailerExtra, a1, 0.0, device.NextTrailerScan());
        }
    }

    // append a tune record
    internal static unsafe void CVirtualMS_WriteTuneData(CVirtualMS* a0, byte* a1)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)a0);
        if (device != null)
        {
            device.AppendLogRecord(device.TuneData, a1, 0.0, 0);
        }
    }

    // write the tune header (a copy), while there are no tune records
    internal static unsafe void CVirtualMS_WriteTuneDataHeader(CVirtualMS* a0, CGenericDataHeader* a1)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)a0);
        if (device != null)
        {
            device.WriteLogHeader(device.TuneData, a1);
        }
    }

    // the device's scan-event table becomes a copy of a1 (a file open for writing)
    internal static unsafe void CVirtualMS_WriteScanEvents(CVirtualMS* a0, CMSScanEvents* a1)
    {
        RawDevice device = RawDocument.DeviceOf((CVirtualData*)a0);
        if (device != null)
        {
            device.WriteEvents(RawEventTable.Of(a1));
        }
    }

    // the trailer-extra record of scan a1 (RawLogs.cs), or null
    internal static unsafe void* getTrailerData(CVirtualMS* a0, int a1)
    {
        return RawDocument.DeviceOf((CVirtualData*)a0).TrailerExtra.ForScan(a1);
    }

    // the trailer-extra header, owned by the device (no fields when there is no trailer extra)
    internal static unsafe CGenericDataHeader* getTrailerDataHeaderInformation(CVirtualMS* a0)
    {
        return RawDocument.DeviceOf((CVirtualData*)a0).TrailerExtra.Header;
    }

    // tune block a1 (0-based), or null
    internal static unsafe void* getTuneData(CVirtualMS* a0, int a1)
    {
        return RawDocument.DeviceOf((CVirtualData*)a0).TuneData.At(a1);
    }

    // the tune-data header, owned by the device (no fields when there is no tune data)
    internal static unsafe CGenericDataHeader* getTuneDataHeaderInformation(CVirtualMS* a0)
    {
        return RawDocument.DeviceOf((CVirtualData*)a0).TuneData.Header;
    }

    internal static unsafe int isReferenceExceptionIncluded(CVirtualMS* a0)
    {
        return RawDocument.DeviceOf((CVirtualData*)a0).IncludeReferenceAndException ? 1 : 0;
    }

    // 1 when the device has a trailer-extra log
    internal static unsafe int isTrailerExtraValuesPresent(CVirtualMS* a0)
    {
        return RawDocument.DeviceOf((CVirtualData*)a0).TrailerExtra.Present ? 1 : 0;
    }

    // 1 when the device has tune data
    internal static unsafe int isTuneDataExtraValuesPresent(CVirtualMS* a0)
    {
        return RawDocument.DeviceOf((CVirtualData*)a0).TuneData.Present ? 1 : 0;
    }

    internal static unsafe void setReferenceExceptionIncluded(CVirtualMS* a0, int a1)
    {
        RawDocument.DeviceOf((CVirtualData*)a0).SetIncludeReferenceAndException(a1 != 0);
    }
}
