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

    internal static unsafe void saveChanges(CRawfile* a0)
    {
        Module1.saveChanges((CBaseIO*)a0);
    }

    // marks the file info changed (a1 != 0) or not, for CRawfile_CommitFileInfo; a read-only file keeps no mark
    internal static unsafe void CRawfile_SetFileInfoChanged(CRawfile* a0, int a1)
    {
        RawDocument raw = Module1.Raw(a0);
        raw.InfoChanged = raw.Writable && a1 != 0;
    }

    // a file info marked changed goes, as it is now, into the commit point (RawWriter.cs); the mark is cleared
    internal static unsafe void CRawfile_CommitFileInfo(CRawfile* a0)
    {
        RawDocument raw = Module1.Raw(a0);
        if (raw.InfoChanged)
        {
            raw.Committed.Elements("FileInfo").Remove();
            raw.Committed.AddFirst(FileInfoWrites.ToXml(raw.Info, false));
            raw.InfoChanged = false;
        }
    }

    // copies a1's embedded instrument methods onto a0 (RawLogs.cs); 1 on success
    internal static unsafe int copyInstrumentMethod(CRawfile* a0, CRawfile* a1)
    {
        return RawMethods.Copy(a0, a1);
    }

    // a new, empty device of the type as the next controller (RawWriter.cs); null for a read-only file
    internal static unsafe CVirtualData* CRawfile_AddVirtualDevice(CRawfile* a0, VirtualDeviceType a1)
    {
        RawDevice device = Module1.Raw(a0).NewDevice(a1);
        return device == null ? null : device.Block;
    }

    internal static unsafe void CRawfile_Destroy(CRawfile* a0)
    {
        Module1.Raw(a0).Destroy();
    }

    internal static unsafe CVirtualMS* CRawfile_GetVirtualMS(CRawfile* a0, VirtualDeviceType a1)
    {
        // no device type: the file's MS device (getVirtualMS); otherwise the device of that type
        return a1 == VirtualDeviceType.NoDevice ? Module1.getVirtualMS(a0) : (CVirtualMS*)Module1.getVirtualData(a0, a1);
    }

    internal static unsafe void CRawfile_SetCurrentDevice(CRawfile* a0, CVirtualData* a1)
    {
        RawDocument doc = Module1.Raw(a0);
        RawDevice device = RawDocument.DeviceOf(a1);
        if (device != null && device.Document == doc)
        {
            doc.Current = device;
        }
    }

    internal static unsafe void deleteRawfile(CRawfile* a0, uint a1)
    {
        Module1.scalar_deleting_destructor(a0, a1);
    }

    internal static unsafe int deviceIndex(CRawfile* a0, VirtualDeviceType a1, int a2)
    {
        // controller index of the a2-th (1-based) device of the type; with no type, of the a2-th device
        RawDocument doc = Module1.Raw(a0);
        if (a1 == VirtualDeviceType.NoDevice)
        {
            return a2 >= 1 && a2 <= doc.Devices.Count ? a2 - 1 : -1;
        }
        RawDevice device = doc.Find(a1, a2);
        return device == null ? -1 : device.ControllerIndex;
    }

    internal static unsafe CASInfo* getAutoSamplerInfo(CRawfile* a0)
    {
        return Module1.Raw(a0).AutoSampler;
    }

    internal static unsafe CRawfileInfo* getFileInfo(CRawfile* a0)
    {
        return Module1.Raw(a0).FileInfo;
    }

    // the file's block is its method container (RawLogs.cs)
    internal static unsafe CMethodContainer* getMethodContainer(CRawfile* a0)
    {
        return (CMethodContainer*)a0;
    }

    internal static unsafe int getNextScanIndex(CRawfile* a0, int a1, int a2)
    {
        // the current device's next scan number after a1, -1 at the end (a2: always 0, not used)
        RawDevice device = Module1.CurrentDevice(a0);
        return device == null ? -1 : device.NextScanNumber(a1);
    }

    internal static unsafe int getPacketType(CRawfile* a0, int a1)
    {
        // the packet type of the current device's scan a1, -1 when there is no such scan
        RawDevice device = Module1.CurrentDevice(a0);
        ScanRecord scan = device == null ? null : device.FindScan(a1);
        return scan == null ? -1 : scan.PacketType;
    }

    internal static unsafe runheader* getRunheader(CRawfile* a0)
    {
        RawDocument doc = Module1.Raw(a0);
        return doc.Current != null ? doc.Current.Record : doc.NoDeviceRecord;
    }

    internal static unsafe CRawScan* getScan(CRawfile* a0, int a1)
    {
        // the current device's scan a1 (owned by the file), null when there is no such scan
        RawDevice device = Module1.CurrentDevice(a0);
        return device == null ? null : device.GetScan(a1);
    }

    internal static unsafe CSeqRow* getSequenceRow(CRawfile* a0)
    {
        return Module1.Raw(a0).SeqRow;
    }

    internal static unsafe double getStartTimeOfScanPosition(CRawfile* a0, int a1)
    {
        // the start time of the current device's scan a1, -1 when there is no such scan
        RawDevice device = Module1.CurrentDevice(a0);
        ScanRecord scan = device == null ? null : device.FindScan(a1);
        return scan == null ? -1.0 : scan.StartTime;
    }

    internal static unsafe CVirtualData* getVirtualData(CRawfile* a0, VirtualDeviceType a1)
    {
        // no device type: the current device, else the first one; a type: the current device when it has
        // that type, else the first device of the type; null when there is none
        RawDocument doc = Module1.Raw(a0);
        if (doc.Current != null && (a1 == VirtualDeviceType.NoDevice || doc.Current.Type == a1))
        {
            return doc.Current.Block;
        }
        foreach (RawDevice d in doc.Devices)
        {
            if (a1 == VirtualDeviceType.NoDevice || d.Type == a1)
            {
                return d.Block;
            }
        }
        return null;
    }

    internal static unsafe CVirtualData* getVirtualDeviceInfo(CRawfile* a0, VirtualDeviceType a1, int a2)
    {
        // the a2-th (1-based) device of the type, or null (also for a null file)
        if (a0 == null)
        {
            return null;
        }
        RawDevice device = Module1.Raw(a0).Find(a1, a2);
        return device == null ? null : device.Block;
    }

    internal static unsafe CVirtualMS* getVirtualMS(CRawfile* a0)
    {
        return (CVirtualMS*)Module1.getVirtualData(a0, VirtualDeviceType.MS);
    }

    internal static unsafe int isMsFile(CRawfile* a0)
    {
        return Module1.Raw(a0).CountOfType(VirtualDeviceType.MS) > 0 ? 1 : 0;
    }

    // reload the document from its file on disk, in place (RawWriter.cs); 1 on success
    internal static unsafe int remapFileView(CRawfile* a0)
    {
        return Module1.Raw(a0).Remap();
    }

    // commit, set the in-acquisition flag and write the file (RawWriter.cs); 1 on success
    internal static unsafe int saveRawFile(CRawfile* a0, int a1)
    {
        return Module1.Raw(a0).Save(a1 != 0);
    }

    internal static unsafe int scanNumberFromRT(CRawfile* a0, double a1)
    {
        // the current device's scan nearest in time, -1 when there is none
        RawDevice device = Module1.CurrentDevice(a0);
        return device == null ? -1 : device.ScanNumberFromRT(a1);
    }

    internal static unsafe int selectedInstrument(CRawfile* a0, int a1, int a2)
    {
        // the instrument number (1-based) of the device with that type and type index, or -1
        RawDocument doc = Module1.Raw(a0);
        foreach (RawDevice d in doc.Devices)
        {
            if ((int)d.Type == a1 && d.TypeIndex == a2)
            {
                return d.Number;
            }
        }
        return -1;
    }

    internal static unsafe CRawfile* CRawfile_Open(char* a0, int a1)
    {
        // never null: a file that cannot be read gives a block whose isError is 1 (see RawDocument.Open)
        return RawDocument.Open(NativeObjects.Text(a0), a1).Block;
    }

    internal static unsafe int CRawfile_FindVirtualDevice(void* a0, VirtualDeviceType a1, int a2)
    {
        return Module1.deviceIndex((CRawfile*)a0, a1, a2);
    }

    internal static unsafe CVirtualData* CRawfile_GetVirtualDevice(void* a0, VirtualDeviceType a1, int a2)
    {
        return Module1.getVirtualDeviceInfo((CRawfile*)a0, a1, a2);
    }
}
