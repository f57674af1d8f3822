// Stand-in for the missing native engine: the CRawfileInfo natives that the managed code calls.
// A file info (the controller table, user labels and flags of a raw file) is a native block (112 bytes
// when the managed code allocates it) whose first int is an id into NativeObjects; its state is a
// RawfileInfoState. Each controller record is a 16-byte native block (VirtualControllerInfo: device
// type int at 0, per-type device index int at 4, offset long at 8) that GetInstRecordAt hands out.
// It is read from one XML element (the raw file's <FileInfo>, or any element another document uses):
//   <FileInfo InAcquisition="0" MethodEmbedded="0" MSDataOffset="0">
//     <UserLabel>Study</UserLabel>          up to five, in order (labels 0..4); missing ones are ""
//     <Controller Type="MS" Offset="0"/>    controller records in controller order
//   </FileInfo>
// InAcquisition and MethodEmbedded are 0/1 (or false/true); absent attributes are 0. A Controller's Type
// is a VirtualDeviceType name (MS, MSAnalog, Analog, PDA, UV, Status) or its number; its Index (the
// 0-based number among the controllers of that type) may be given and otherwise follows the order.
// In a raw file, FileInfo carries no <Controller>: the table is built from the file's <Device> elements
// (see RawDocument.cs).
using System;
using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// The state of a native file info.
/// </summary>
internal sealed unsafe class RawfileInfoState
{
    internal const int UserLabelCount = 5;

    internal readonly List<IntPtr> Controllers = new List<IntPtr>();
    internal readonly string[] UserLabels = new string[UserLabelCount];
    internal int InAcquisition;
    internal int MethodEmbedded;
    internal long MSDataOffset;
    /// <summary>
    /// The raw file the record was read from (kept by copies; ReMapViewOfFile reads it again), or null.
    /// </summary>
    internal string Path;

    internal RawfileInfoState()
    {
        for (int i = 0; i < UserLabelCount; i++)
        {
            UserLabels[i] = string.Empty;
        }
    }

    internal static RawfileInfoState FromXml(XElement e)
    {
        RawfileInfoState s = new RawfileInfoState();
        if (e == null)
        {
            return s;
        }
        s.InAcquisition = XmlValues.Bool(e, "InAcquisition") ? 1 : 0;
        s.MethodEmbedded = XmlValues.Bool(e, "MethodEmbedded") ? 1 : 0;
        s.MSDataOffset = XmlValues.Long(e, "MSDataOffset", 0L);
        int n = 0;
        foreach (XElement label in e.Elements("UserLabel"))
        {
            if (n < UserLabelCount)
            {
                s.UserLabels[n++] = label.Value;
            }
        }
        foreach (XElement c in e.Elements("Controller"))
        {
            VirtualDeviceType type = ParseDeviceType((string)c.Attribute("Type"));
            int index = XmlValues.Int(c, "Index", s.CountOfType(type));
            s.AddController(type, index, XmlValues.Long(c, "Offset", 0L));
        }
        return s;
    }

    /// <summary>
    /// A VirtualDeviceType name (any of its aliases, any case) or number.
    /// </summary>
    internal static VirtualDeviceType ParseDeviceType(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            throw new FormatException("a device needs a Type");
        }
        return (VirtualDeviceType)Enum.Parse(typeof(VirtualDeviceType), text.Trim(), true);
    }

    internal int CountOfType(VirtualDeviceType type)
    {
        int n = 0;
        foreach (IntPtr c in Controllers)
        {
            if (*(int*)c == (int)type)
            {
                n++;
            }
        }
        return n;
    }

    /// <summary>
    /// Adds a copy of a controller record.
    /// </summary>
    internal void AddController(byte* record)
    {
        AddController((VirtualDeviceType)(*(int*)record), *(int*)(record + 4), *(long*)(record + 8));
    }

    internal void AddController(VirtualDeviceType type, int index, long offset)
    {
        byte* record = (byte*)Module1.@new(16u);
        *(int*)record = (int)type;
        *(int*)(record + 4) = index;
        *(long*)(record + 8) = offset;
        Controllers.Add((IntPtr)record);
    }

    internal void CopyFrom(RawfileInfoState source)
    {
        FreeControllers();
        foreach (IntPtr c in source.Controllers)
        {
            AddController((byte*)c);
        }
        Array.Copy(source.UserLabels, UserLabels, UserLabelCount);
        InAcquisition = source.InAcquisition;
        MethodEmbedded = source.MethodEmbedded;
        MSDataOffset = source.MSDataOffset;
        Path = source.Path;
    }

    internal void FreeControllers()
    {
        TrimControllers(0);
    }

    /// <summary>
    /// Frees the controller records past the first count.
    /// </summary>
    internal void TrimControllers(int count)
    {
        while (Controllers.Count > Math.Max(count, 0))
        {
            Module1.delete((void*)Controllers[Controllers.Count - 1]);
            Controllers.RemoveAt(Controllers.Count - 1);
        }
    }
}

internal partial class Module1
{
    /// <summary>
    /// A new native file info read from the element (form at the top of this file); a null element
    /// gives an empty one.
    /// </summary>
    internal static unsafe CRawfileInfo* CRawfileInfo_FromXml(XElement e)
    {
        return (CRawfileInfo*)NativeObjects.New(RawfileInfoState.FromXml(e), 112u);
    }

    private static unsafe RawfileInfoState Info(CRawfileInfo* p)
    {
        return NativeObjects.Get<RawfileInfoState>(p);
    }

    // isInstrumentMethodEmbedded: set / get
    internal static unsafe void setInstrumentMethodEmbedded(CRawfileInfo* fileInfo, int embedded)
    {
        Info(fileInfo).MethodEmbedded = embedded;
    }

    internal static unsafe int isInstrumentMethodEmbedded(CRawfileInfo* fileInfo)
    {
        return Info(fileInfo).MethodEmbedded;
    }

    // MS data offset: set / get
    internal static unsafe void CRawfileInfo_SetMSDataOffset(CRawfileInfo* fileInfo, long offset)
    {
        Info(fileInfo).MSDataOffset = offset;
    }

    internal static unsafe long CRawfileInfo_GetMSDataOffset(CRawfileInfo* fileInfo)
    {
        return Info(fileInfo).MSDataOffset;
    }

    // isInAcquisition: set / get
    internal static unsafe void setInAcquisition(CRawfileInfo* fileInfo, int inAcquisition)
    {
        Info(fileInfo).InAcquisition = inAcquisition;
    }

    internal static unsafe int isInAcquisition(CRawfileInfo* fileInfo)
    {
        return Info(fileInfo).InAcquisition;
    }

    // destructor: frees the controller records and unties the block (delete frees the block)
    internal static unsafe void CRawfileInfo_Destroy(CRawfileInfo* fileInfo)
    {
        RawfileInfoState s = Info(fileInfo);
        if (s != null)
        {
            s.FreeControllers();
        }
        NativeObjects.Detach(fileInfo);
    }

    // OnCreate, OnConvert, OnSave, ReMapViewOfFile: RawWriter.cs (FileInfoWrites)
    internal static unsafe int CRawfileInfo_OnCreate(CRawfileInfo* fileInfo)
    {
        return FileInfoWrites.OnCreate(Info(fileInfo));
    }

    internal static unsafe int CRawfileInfo_OnConvert(CRawfileInfo* fileInfo, void* memory, uint offset, int readFlag, ushort revision)
    {
        return FileInfoWrites.Convert(Info(fileInfo), (byte*)memory, offset, readFlag != 0, revision);
    }

    internal static unsafe int CRawfileInfo_OnSave(CRawfileInfo* fileInfo, void* handle)
    {
        return FileInfoWrites.WriteToHandle(Info(fileInfo), (IntPtr)handle);
    }

    internal static unsafe int CRawfileInfo_ReMapViewOfFile(CRawfileInfo* fileInfo)
    {
        return FileInfoWrites.Remap(Info(fileInfo));
    }

    // getNumInstRecordsOfType
    internal static unsafe int getNumInstRecordsOfType(CRawfileInfo* fileInfo, VirtualDeviceType type)
    {
        return Info(fileInfo).CountOfType(type);
    }

    // add a controller record (a copy of the given one)
    internal static unsafe void CRawfileInfo_AddController(CRawfileInfo* fileInfo, ThermoFisher.Foundation.IO.VIRTUALCONTROLLERINFO controller, int controllerIndex)
    {
        Info(fileInfo).AddController((byte*)(VirtualControllerInfo*)controller);
    }

    // overwrite controller record index with a copy of the given one
    internal static unsafe void CRawfileInfo_SetController(CRawfileInfo* fileInfo, int index, ThermoFisher.Foundation.IO.VIRTUALCONTROLLERINFO controller)
    {
        RawfileInfoState s = Info(fileInfo);
        if (index >= 0 && index < s.Controllers.Count)
        {
            Buffer.MemoryCopy((VirtualControllerInfo*)controller, (void*)s.Controllers[index], 16, 16);
        }
    }

    // set user label index (0..4) to a copy of the label text
    internal static unsafe void CRawfileInfo_SetUserLabel(CRawfileInfo* fileInfo, char* label, int index)
    {
        RawfileInfoState s = Info(fileInfo);
        if (index >= 0 && index < RawfileInfoState.UserLabelCount)
        {
            s.UserLabels[index] = NativeObjects.Text(label);
        }
    }

    // getNumInstRecords: set (records past the count are dropped, new ones have no device) / get
    internal static unsafe void setNumInstRecords(CRawfileInfo* fileInfo, int count)
    {
        RawfileInfoState s = Info(fileInfo);
        s.TrimControllers(count);
        while (s.Controllers.Count < count)
        {
            s.AddController(VirtualDeviceType.NoDevice, 0, 0L);
        }
    }

    internal static unsafe int getNumInstRecords(CRawfileInfo* fileInfo)
    {
        return Info(fileInfo).Controllers.Count;
    }

    // constructor in place
    internal static unsafe CRawfileInfo* CRawfileInfo_Construct(CRawfileInfo* fileInfo)
    {
        NativeObjects.Attach(fileInfo, new RawfileInfoState());
        return fileInfo;
    }

    // assignment: fileInfo becomes a copy of source
    internal static unsafe void CRawfileInfo_Assign(CRawfileInfo* fileInfo, CRawfileInfo* source)
    {
        Info(fileInfo).CopyFrom(Info(source));
    }

    internal static unsafe char* CRawfileInfo_GetUserLabel(CRawfileInfo* fileInfo, int index)
    {
        RawfileInfoState s = Info(fileInfo);
        return NativeObjects.Chars(index >= 0 && index < RawfileInfoState.UserLabelCount ? s.UserLabels[index] : string.Empty);
    }

    // controller record index (VirtualControllerInfo, 16 bytes), or null outside the table
    internal static unsafe int* GetInstRecordAt(CRawfileInfo* fileInfo, int index)
    {
        RawfileInfoState s = Info(fileInfo);
        return index >= 0 && index < s.Controllers.Count ? (int*)s.Controllers[index] : null;
    }
}
