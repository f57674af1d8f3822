// Stand-in for the missing native engine: the CRawfile natives that the managed code calls.
// A CRawfile is a small native block whose first int is an id into NativeObjects; its state is the
// RawDocument read from the file (RawDocument.cs documents the XML). The same block serves as the
// file's CBaseIO. The current device (CRawfile_SetCurrentDevice) is the one that getRunheader and the
// scan lookups use.
using System.Xml.Linq;

internal sealed partial class RawDocument
{
    internal bool InfoChanged;
}

internal partial class Module1
{
    internal static unsafe RawDocument Raw(CRawfile* p)
    {
        return NativeObjects.Get<RawDocument>(p);
    }

    internal static unsafe void saveChanges(CRawfile* rawFile)
    {
        Module1.saveChanges((CBaseIO*)rawFile);
    }

    // marks the file info changed (changed != 0) or not, for CRawfile_CommitFileInfo; a read-only file keeps no mark
    internal static unsafe void CRawfile_SetFileInfoChanged(CRawfile* rawFile, int changed)
    {
        RawDocument raw = Module1.Raw(rawFile);
        raw.InfoChanged = raw.Writable && changed != 0;
    }

    // a file info marked changed goes, as it is now, into the commit point (RawWriter.cs); the mark is cleared
    internal static unsafe void CRawfile_CommitFileInfo(CRawfile* rawFile)
    {
        RawDocument raw = Module1.Raw(rawFile);
        if (raw.InfoChanged)
        {
            raw.Committed.Elements("FileInfo").Remove();
            raw.Committed.AddFirst(FileInfoWrites.ToXml(raw.Info, false));
            raw.InfoChanged = false;
        }
    }

    // copies the source's embedded instrument methods onto rawFile (RawLogs.cs); 1 on success
    internal static unsafe int copyInstrumentMethod(CRawfile* rawFile, CRawfile* source)
    {
        return RawMethods.Copy(rawFile, source);
    }

    // a new, empty device of the type as the next controller (RawWriter.cs); null for a read-only file
    internal static unsafe CVirtualData* CRawfile_AddVirtualDevice(CRawfile* rawFile, VirtualDeviceType type)
    {
        RawDevice device = Module1.Raw(rawFile).NewDevice(type);
        return device == null ? null : device.Block;
    }

    internal static unsafe void CRawfile_Destroy(CRawfile* rawFile)
    {
        Module1.Raw(rawFile).Destroy();
    }

    internal static unsafe CVirtualMS* CRawfile_GetVirtualMS(CRawfile* rawFile, VirtualDeviceType type)
    {
        // no device type: the file's MS device (getVirtualMS); otherwise the device of that type
        return type == VirtualDeviceType.NoDevice ? Module1.getVirtualMS(rawFile) : (CVirtualMS*)Module1.getVirtualData(rawFile, type);
    }

    internal static unsafe void CRawfile_SetCurrentDevice(CRawfile* rawFile, CVirtualData* virtualData)
    {
        RawDocument doc = Module1.Raw(rawFile);
        RawDevice device = RawDocument.DeviceOf(virtualData);
        if (device != null && device.Document == doc)
        {
            doc.Current = device;
        }
    }

    internal static unsafe void deleteRawfile(CRawfile* rawFile, uint flags)
    {
        Module1.scalar_deleting_destructor(rawFile, flags);
    }

    internal static unsafe int deviceIndex(CRawfile* rawFile, VirtualDeviceType type, int deviceNumber)
    {
        // controller index of the deviceNumber-th (1-based) device of the type, or of all devices for no type
        RawDocument doc = Module1.Raw(rawFile);
        if (type == VirtualDeviceType.NoDevice)
        {
            return deviceNumber >= 1 && deviceNumber <= doc.Devices.Count ? deviceNumber - 1 : -1;
        }
        RawDevice device = doc.Find(type, deviceNumber);
        return device == null ? -1 : device.ControllerIndex;
    }

    internal static unsafe CASInfo* getAutoSamplerInfo(CRawfile* rawFile)
    {
        return Module1.Raw(rawFile).AutoSampler;
    }

    internal static unsafe CRawfileInfo* getFileInfo(CRawfile* rawFile)
    {
        return Module1.Raw(rawFile).FileInfo;
    }

    // the file's block is its method container (RawLogs.cs)
    internal static unsafe CMethodContainer* getMethodContainer(CRawfile* rawFile)
    {
        return (CMethodContainer*)rawFile;
    }

    internal static unsafe int getNextScanIndex(CRawfile* rawFile, int scanNumber, int reserved)
    {
        // the current device's next scan number after scanNumber, -1 at the end (reserved: 0, unused)
        RawDevice device = Module1.CurrentDevice(rawFile);
        return device == null ? -1 : device.NextScanNumber(scanNumber);
    }

    internal static unsafe int getPacketType(CRawfile* rawFile, int scanNumber)
    {
        // the packet type of the current device's scan scanNumber, -1 when there is no such scan
        RawDevice device = Module1.CurrentDevice(rawFile);
        ScanRecord scan = device == null ? null : device.FindScan(scanNumber);
        return scan == null ? -1 : scan.PacketType;
    }

    internal static unsafe runheader* getRunheader(CRawfile* rawFile)
    {
        RawDocument doc = Module1.Raw(rawFile);
        return doc.Current != null ? doc.Current.Record : doc.NoDeviceRecord;
    }

    internal static unsafe CRawScan* getScan(CRawfile* rawFile, int scanNumber)
    {
        // the current device's scan scanNumber (owned by the file), null when there is no such scan
        RawDevice device = Module1.CurrentDevice(rawFile);
        return device == null ? null : device.GetScan(scanNumber);
    }

    internal static unsafe CSeqRow* getSequenceRow(CRawfile* rawFile)
    {
        return Module1.Raw(rawFile).SeqRow;
    }

    internal static unsafe double getStartTimeOfScanPosition(CRawfile* rawFile, int scanNumber)
    {
        // the start time of the current device's scan scanNumber, -1 when there is no such scan
        RawDevice device = Module1.CurrentDevice(rawFile);
        ScanRecord scan = device == null ? null : device.FindScan(scanNumber);
        return scan == null ? -1.0 : scan.StartTime;
    }

    internal static unsafe CVirtualData* getVirtualData(CRawfile* rawFile, VirtualDeviceType type)
    {
        // no device type: the current device, else the first one; a type: the current device when it has
        // that type, else the first device of the type; null when there is none
        RawDocument doc = Module1.Raw(rawFile);
        if (doc.Current != null && (type == VirtualDeviceType.NoDevice || doc.Current.Type == type))
        {
            return doc.Current.Block;
        }
        foreach (RawDevice d in doc.Devices)
        {
            if (type == VirtualDeviceType.NoDevice || d.Type == type)
            {
                return d.Block;
            }
        }
        return null;
    }

    internal static unsafe CVirtualData* getVirtualDeviceInfo(CRawfile* rawFile, VirtualDeviceType type, int deviceNumber)
    {
        // the deviceNumber-th (1-based) device of the type, or null (also for a null file)
        if (rawFile == null)
        {
            return null;
        }
        RawDevice device = Module1.Raw(rawFile).Find(type, deviceNumber);
        return device == null ? null : device.Block;
    }

    internal static unsafe CVirtualMS* getVirtualMS(CRawfile* rawFile)
    {
        return (CVirtualMS*)Module1.getVirtualData(rawFile, VirtualDeviceType.MS);
    }

    internal static unsafe int isMsFile(CRawfile* rawFile)
    {
        return Module1.Raw(rawFile).CountOfType(VirtualDeviceType.MS) > 0 ? 1 : 0;
    }

    // reload the document from its file on disk, in place (RawWriter.cs); 1 on success
    internal static unsafe int remapFileView(CRawfile* rawFile)
    {
        return Module1.Raw(rawFile).Remap();
    }

    // commit, set the in-acquisition flag and write the file (RawWriter.cs); 1 on success
    internal static unsafe int saveRawFile(CRawfile* rawFile, int inAcquisition)
    {
        return Module1.Raw(rawFile).Save(inAcquisition != 0);
    }

    internal static unsafe int scanNumberFromRT(CRawfile* rawFile, double retentionTime)
    {
        // the current device's scan nearest in time, -1 when there is none
        RawDevice device = Module1.CurrentDevice(rawFile);
        return device == null ? -1 : device.ScanNumberFromRT(retentionTime);
    }

    internal static unsafe int selectedInstrument(CRawfile* rawFile, int type, int typeIndex)
    {
        // the instrument number (1-based) of the device with that type and type index, or -1
        RawDocument doc = Module1.Raw(rawFile);
        foreach (RawDevice d in doc.Devices)
        {
            if ((int)d.Type == type && d.TypeIndex == typeIndex)
            {
                return d.Number;
            }
        }
        return -1;
    }

    internal static unsafe CRawfile* CRawfile_Open(char* fileName, int openFlag)
    {
        // never null: a file that cannot be read gives a block whose isError is 1 (see RawDocument.Open)
        return RawDocument.Open(NativeObjects.Text(fileName), openFlag).Block;
    }

    internal static unsafe int CRawfile_FindVirtualDevice(void* rawFile, VirtualDeviceType type, int deviceNumber)
    {
        return Module1.deviceIndex((CRawfile*)rawFile, type, deviceNumber);
    }

    internal static unsafe CVirtualData* CRawfile_GetVirtualDevice(void* rawFile, VirtualDeviceType type, int deviceNumber)
    {
        return Module1.getVirtualDeviceInfo((CRawfile*)rawFile, type, deviceNumber);
    }
}
