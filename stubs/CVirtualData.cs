// Stand-in for the missing native engine: the CVirtualData natives that the managed code calls.
// A device block's first int is an id into NativeObjects whose state is the RawDevice (RawDocument.cs);
// the same block serves as CVirtualMS, CVirtualUV and CVirtualStatus.
internal partial class Module1
{
    // number of error-log records
    internal static unsafe int numErrorLogRecords(CVirtualData* a0)
    {
        return Module1.numErrorLogRecords(Module1.getVirtualDeviceDescriptor(a0));
    }

    // assignment: device a0 (of a file open for writing) gets a copy of a1's data (RawWriter.cs)
    internal static unsafe void CVirtualData_Assign(CVirtualData* a0, CVirtualData* a1)
    {
        RawDevice target = RawDocument.DeviceOf(a0);
        RawDevice source = RawDocument.DeviceOf(a1);
        if (target != null && source != null)
        {
            target.CopyFrom(source);
        }
    }

    // write the expected run time (run header); 0 for a read-only file
    internal static unsafe int CVirtualData_WriteExpectedRunTime(CVirtualData* a0, double a1)
    {
        RawDevice device = RawDocument.DeviceOf(a0);
        return device == null ? 0 : device.WriteExpectedRunTime(a1);
    }

    // write the instrument ID (a copy); 0 for a read-only file or no ID
    internal static unsafe int CVirtualData_WriteInstID(CVirtualData* a0, CInstID* a1)
    {
        RawDevice device = RawDocument.DeviceOf(a0);
        return device == null ? 0 : device.WriteInstID(a1);
    }

    // write the status-log header (a copy), while the log has no records; 0 otherwise
    internal static unsafe int CVirtualData_WriteStatusLogHeader(CVirtualData* a0, CGenericDataHeader* a1)
    {
        RawDevice device = RawDocument.DeviceOf(a0);
        return device == null ? 0 : device.WriteLogHeader(device.StatusLog, a1);
    }

    // the status record nearest to time a1 (RawLogs.cs), its time in *a2; null when the log is empty
    internal static unsafe byte* CVirtualData_GetStatusLogRecord(CVirtualData* a0, double a1, double* a2)
    {
        return RawDocument.DeviceOf(a0).StatusLog.Nearest(a1, a2);
    }

    // status record a1 (log index), its time in *a2; null when there is no such record
    internal static unsafe byte* CVirtualData_GetStatusLogRecordAt(CVirtualData* a0, int a1, double* a2)
    {
        GenericLog log = RawDocument.DeviceOf(a0).StatusLog;
        byte* record = log.At(a1);
        if (record != null && a2 != null)
        {
            *a2 = log.Times[a1];
        }
        return record;
    }

    // append a status record (a copy, the size the status-log header gives) at time a1
    internal static unsafe void CVirtualData_WriteStatusLogRecord(CVirtualData* a0, double a1, byte* a2)
    {
        RawDevice device = RawDocument.DeviceOf(a0);
        if (device != null)
        {
            device.AppendLogRecord(device.StatusLog, a2, a1, 0);
        }
    }

    internal static unsafe int getLogRecordCount(CVirtualData* a0)
    {
        return RawDocument.DeviceOf(a0).StatusLog.Count;
    }

    // the status-log header, owned by the device (no fields when the device has no status log)
    internal static unsafe CGenericDataHeader* getStatusLogHeader(CVirtualData* a0)
    {
        return RawDocument.DeviceOf(a0).StatusLog.Header;
    }

    internal static unsafe runheader* getVirtualDataRunheader(CVirtualData* a0)
    {
        return RawDocument.DeviceOf(a0).Record;
    }

    internal static unsafe CRunHeader* getVirtualDeviceDescriptor(CVirtualData* a0)
    {
        return RawDocument.DeviceOf(a0).Descriptor;
    }

    internal static unsafe CInstID* getVirtualDeviceID(CVirtualData* a0)
    {
        return RawDocument.DeviceOf(a0).InstID;
    }
}
