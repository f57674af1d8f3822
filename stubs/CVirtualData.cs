// Stand-in for the missing native engine: the CVirtualData natives that the managed code calls.
// A device block's first int is an id into NativeObjects whose state is the RawDevice (RawDocument.cs);
// the same block serves as CVirtualMS, CVirtualUV and CVirtualStatus.
internal partial class Module1
{
    // number of error-log records
    internal static unsafe int numErrorLogRecords(CVirtualData* virtualData)
    {
        return Module1.numErrorLogRecords(Module1.getVirtualDeviceDescriptor(virtualData));
    }

    // assignment: virtualData (of a file open for writing) gets a copy of sourceData's data (RawWriter.cs)
    internal static unsafe void CVirtualData_Assign(CVirtualData* virtualData, CVirtualData* sourceData)
    {
        RawDevice target = RawDocument.DeviceOf(virtualData);
        RawDevice source = RawDocument.DeviceOf(sourceData);
        if (target != null && source != null)
        {
            target.CopyFrom(source);
        }
    }

    // write the expected run time (run header); 0 for a read-only file
    internal static unsafe int CVirtualData_WriteExpectedRunTime(CVirtualData* virtualData, double runTime)
    {
        RawDevice device = RawDocument.DeviceOf(virtualData);
        return device == null ? 0 : device.WriteExpectedRunTime(runTime);
    }

    // write the instrument ID (a copy); 0 for a read-only file or no ID
    internal static unsafe int CVirtualData_WriteInstID(CVirtualData* virtualData, CInstID* instId)
    {
        RawDevice device = RawDocument.DeviceOf(virtualData);
        return device == null ? 0 : device.WriteInstID(instId);
    }

    // write the status-log header (a copy), while the log has no records; 0 otherwise
    internal static unsafe int CVirtualData_WriteStatusLogHeader(CVirtualData* virtualData, CGenericDataHeader* header)
    {
        RawDevice device = RawDocument.DeviceOf(virtualData);
        return device == null ? 0 : device.WriteLogHeader(device.StatusLog, header);
    }

    // the status record nearest to retentionTime (RawLogs.cs), its time in *recordTime; null when
    // the log is empty
    internal static unsafe byte* CVirtualData_GetStatusLogRecord(CVirtualData* virtualData, double retentionTime, double* recordTime)
    {
        return RawDocument.DeviceOf(virtualData).StatusLog.Nearest(retentionTime, recordTime);
    }

    // status record logIndex, its time in *recordTime; null when there is no such record
    internal static unsafe byte* CVirtualData_GetStatusLogRecordAt(CVirtualData* virtualData, int logIndex, double* recordTime)
    {
        GenericLog log = RawDocument.DeviceOf(virtualData).StatusLog;
        byte* record = log.At(logIndex);
        if (record != null && recordTime != null)
        {
            *recordTime = log.Times[logIndex];
        }
        return record;
    }

    // append a status record (a copy, the size the status-log header gives) at retentionTime
    internal static unsafe void CVirtualData_WriteStatusLogRecord(CVirtualData* virtualData, double retentionTime, byte* record)
    {
        RawDevice device = RawDocument.DeviceOf(virtualData);
        if (device != null)
        {
            device.AppendLogRecord(device.StatusLog, record, retentionTime, 0);
        }
    }

    internal static unsafe int getLogRecordCount(CVirtualData* virtualData)
    {
        return RawDocument.DeviceOf(virtualData).StatusLog.Count;
    }

    // the status-log header, owned by the device (no fields when the device has no status log)
    internal static unsafe CGenericDataHeader* getStatusLogHeader(CVirtualData* virtualData)
    {
        return RawDocument.DeviceOf(virtualData).StatusLog.Header;
    }

    internal static unsafe runheader* getVirtualDataRunheader(CVirtualData* virtualData)
    {
        return RawDocument.DeviceOf(virtualData).Record;
    }

    internal static unsafe CRunHeader* getVirtualDeviceDescriptor(CVirtualData* virtualData)
    {
        return RawDocument.DeviceOf(virtualData).Descriptor;
    }

    internal static unsafe CInstID* getVirtualDeviceID(CVirtualData* virtualData)
    {
        return RawDocument.DeviceOf(virtualData).InstID;
    }
}
