// Stand-in for the missing native engine: the raw-file document. A raw file is one XML file that the
// stand-in reads whole into memory when it is opened; the native objects that src/ gets (CRawfile,
// CRawfileInfo, CSeqRow, CASInfo, each device's CVirtualData, CRunHeader, runheader and CInstID) are
// built from it and stay valid until the file is closed.
//
//   <RawFile Version="66">                        Version: file format version (absent: 66)
//     <FileInfo InAcquisition="0" MethodEmbedded="0" MSDataOffset="0">     (CRawfileInfo.cs)
//       <UserLabel>Study</UserLabel>              up to five user labels, in order
//     </FileInfo>
//     <SeqRow SampleName="..." SampleType="0" ... />                       (CSeqRow.cs)
//     <AutoSampler TrayIndex="0" VialIndex="0" ... TrayName="..." />       (CASInfo.cs)
//     <Device Type="MS">                          devices in controller order (controller index 0, 1, ...)
//       <InstID Valid="1" AbsorbanceUnits="0">    (CInstID.cs)
//         <ChannelLabel>...</ChannelLabel>
//       </InstID>
//       <RunHeader FirstSpectrum="1" LastSpectrum="20" LowMass="50" ... />  (runheader.cs)
//     </Device>
//   </RawFile>
//
// Device Type is a VirtualDeviceType name (MS, MSAnalog, Analog, PDA, UV, Status) or number. The n-th
// device of a type is instrument number n of that type (type index n - 1); the controller table of
// the file info is built from the devices, in order (the controller offset is the run header's Offset).
// Every element but the root is optional. RawScans.cs, RawEvents.cs, RawLogs.cs and RawWriter.cs read
// and write further children of <RawFile> and <Device> through RawDocument.Root and RawDevice.Element.
// A file that is missing gives error code 0x80070002; one that is not XML, has another root element
// or holds a value that cannot be read gives 0x8007000B.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// One device of a raw file: its native block (CVirtualData, also used as CVirtualMS, CVirtualUV and
/// CVirtualStatus), its descriptor, run-header record and instrument ID.
/// </summary>
internal sealed unsafe partial class RawDevice
{
    internal RawDocument Document;
    internal XElement Element;
    internal VirtualDeviceType Type;
    internal int TypeIndex;
    internal int ControllerIndex;
    internal CVirtualData* Block;
    internal CRunHeader* Descriptor;
    internal runheader* Record;
    internal CInstID* InstID;

    /// <summary>
    /// The 1-based instrument number of the device among the devices of its type.
    /// </summary>
    internal int Number
    {
        get { return TypeIndex + 1; }
    }

    /// <summary>
    /// The run header's FilterMassPrecision: the decimals filter masses are compared to (negative: not set).
    /// </summary>
    internal int FilterMassPrecision
    {
        get { return *(int*)((byte*)Record + 7404); }
    }

    /// <summary>
    /// Reads (again, in place) the run-header record from the device's &lt;RunHeader&gt; element; the
    /// device type and index come from the device.
    /// </summary>
    internal void ReadRecord()
    {
        byte* record = (byte*)Record;
        for (int i = 0; i < RunHeaderFields.Size; i++)
        {
            record[i] = 0;
        }
        RunHeaderFields.Read(Element.Element("RunHeader"), Record);
        *(int*)(record + RunHeaderFields.DeviceTypeOffset) = (int)Type;
        *(int*)(record + RunHeaderFields.DeviceIndexOffset) = TypeIndex;
    }

    internal void Free()
    {
        FreeScans();
        FreeRetired();
        foreach (GenericLog log in Logs)
        {
            log.Free();
        }
        Events.Free();
        NativeObjects.Free(Events.Block);
        Events.Block = null;
        if (InstID != null)
        {
            Module1.CInstID_Destroy(InstID);
            Module1.delete(InstID);
            InstID = null;
        }
        if (Descriptor != null)
        {
            Module1.CRunHeader_Destroy(Descriptor);
            Module1.delete(Descriptor);
            Descriptor = null;
        }
        Module1.delete(Record);
        Record = null;
        NativeObjects.Free(Block);
        Block = null;
    }
}

/// <summary>
/// The state of a native CRawfile (and of its CBaseIO and preference views).
/// </summary>
internal sealed unsafe partial class RawDocument : IBaseIOState
{
    internal const int DefaultVersion = 66;
    internal const uint ErrorFileNotFound = 0x80070002u;
    internal const uint ErrorBadFormat = 0x8007000Bu;

    internal string Path;
    internal int OpenFlag;
    internal XElement Root;
    internal readonly List<RawDevice> Devices = new List<RawDevice>();
    internal RawDevice Current;
    internal CRawfile* Block;
    internal CRawfileInfo* FileInfo;
    internal CSeqRow* SeqRow;
    internal CASInfo* AutoSampler;
    /// <summary>
    /// The run header read while no device is selected: all zero, device type -1.
    /// </summary>
    internal runheader* NoDeviceRecord;

    private bool error;
    private bool newFile;

    public int Version { get; private set; }
    public bool IsError { get { return error; } }
    public bool IsWarning { get { return false; } }
    public bool IsNewFile { get { return newFile; } }
    public uint LastErrorCode { get; set; }

    private RawDocument(string path, int openFlag)
    {
        Path = path;
        OpenFlag = openFlag;
        Version = DefaultVersion;
        Block = (CRawfile*)NativeObjects.New(this, 4u);
        NoDeviceRecord = RunHeaderFields.New();
        *(int*)((byte*)NoDeviceRecord + RunHeaderFields.DeviceTypeOffset) = -1;
        *(int*)((byte*)NoDeviceRecord + RunHeaderFields.DeviceIndexOffset) = -1;
    }

    /// <summary>
    /// Opens the file (OpenFlag ReadOnly or ReadWrite) or starts a new, empty one (Create,
    /// CreateUnique). Never null: a document that could not be read has IsError set and its
    /// LastErrorCode says why.
    /// </summary>
    internal static RawDocument Open(string path, int openFlag)
    {
        RawDocument doc = new RawDocument(path, openFlag);
        bool create = openFlag == (int)ThermoFisher.Foundation.IO.OpenFlag.Create || openFlag == (int)ThermoFisher.Foundation.IO.OpenFlag.CreateUnique;
        if (create)
        {
            doc.newFile = true;
            doc.Build(new XElement("RawFile"));
            return doc;
        }
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            doc.Fail(ErrorFileNotFound);
            return doc;
        }
        try
        {
            doc.Build(LoadRoot(path));
        }
        catch (Exception e) when (e is XmlException || e is InvalidDataException || e is FormatException || e is OverflowException || e is ArgumentException)
        {
            doc.FreeContent();
            doc.Fail(ErrorBadFormat);
        }
        return doc;
    }

    /// <summary>
    /// The root element of the raw file at the path; InvalidDataException when it is not RawFile.
    /// </summary>
    internal static XElement LoadRoot(string path)
    {
        XElement root = XDocument.Load(path).Root;
        if (root == null || root.Name != "RawFile")
        {
            throw new InvalidDataException("the root element is not RawFile");
        }
        return root;
    }

    private void Fail(uint code)
    {
        error = true;
        LastErrorCode = code;
    }

    private void Build(XElement root)
    {
        Root = root;
        Version = XmlValues.Int(root, "Version", DefaultVersion);
        FileInfo = Module1.CRawfileInfo_FromXml(root.Element("FileInfo"));
        SeqRow = Module1.CSeqRow_FromXml(root.Element("SeqRow"));
        AutoSampler = Module1.CASInfo_FromXml(root.Element("AutoSampler"));
        RawfileInfoState info = NativeObjects.Get<RawfileInfoState>(FileInfo);
        info.Path = Path;
        if (info.Controllers.Count != 0)
        {
            throw new InvalidDataException("a raw file's controllers are its Device elements");
        }
        foreach (XElement e in root.Elements("Device"))
        {
            AddDevice(e, info);
        }
        // the state as opened is the first commit point (RawWriter.cs)
        Committed = new XElement(root);
    }

    /// <summary>
    /// Builds the device of a Device element as the next controller.
    /// </summary>
    internal RawDevice AddDevice(XElement e, RawfileInfoState info)
    {
        VirtualDeviceType type = RawfileInfoState.ParseDeviceType((string)e.Attribute("Type"));
        if (type == VirtualDeviceType.NoDevice)
        {
            throw new InvalidDataException("a device needs a device type");
        }
        // the device's native parts are freed with the document from here on
        RawDevice d = new RawDevice();
        d.Document = this;
        d.Element = e;
        d.Type = type;
        d.TypeIndex = CountOfType(d.Type);
        d.ControllerIndex = Devices.Count;
        Devices.Add(d);
        d.Block = (CVirtualData*)NativeObjects.New(d, 4u);
        d.Record = RunHeaderFields.New();
        d.ReadRecord();
        RunHeaderState descriptor = new RunHeaderState();
        descriptor.Record = d.Record;
        d.Descriptor = (CRunHeader*)NativeObjects.New(descriptor, 4u);
        d.InstID = Module1.CInstID_FromXml(e.Element("InstID"));
        d.Events.Block = (CMSScanEvents*)NativeObjects.New(d.Events, 4u);
        d.ReadScans();
        d.ReadEvents();
        info.AddController(d.Type, d.TypeIndex, *(long*)((byte*)d.Record + 7472));
        RawLogs.Load(d);
        return d;
    }

    internal int CountOfType(VirtualDeviceType type)
    {
        int n = 0;
        foreach (RawDevice d in Devices)
        {
            if (d.Type == type)
            {
                n++;
            }
        }
        return n;
    }

    /// <summary>
    /// The number-th (1-based) device of the type, or null.
    /// </summary>
    internal RawDevice Find(VirtualDeviceType type, int number)
    {
        foreach (RawDevice d in Devices)
        {
            if (d.Type == type && d.Number == number)
            {
                return d;
            }
        }
        return null;
    }

    /// <summary>
    /// The device of the block, if it is a device of this file.
    /// </summary>
    internal static RawDevice DeviceOf(CVirtualData* block)
    {
        return NativeObjects.Get<RawDevice>(block);
    }

    /// <summary>
    /// Frees the native objects built from the file (not the CRawfile block itself).
    /// </summary>
    internal void FreeContent()
    {
        foreach (RawDevice d in Devices)
        {
            d.Free();
        }
        Devices.Clear();
        FreeRetired();
        Current = null;
        if (FileInfo != null)
        {
            Module1.CRawfileInfo_Destroy(FileInfo);
            Module1.delete(FileInfo);
            FileInfo = null;
        }
        NativeObjects.Free(SeqRow);
        SeqRow = null;
        NativeObjects.Free(AutoSampler);
        AutoSampler = null;
    }

    /// <summary>
    /// The destructor: frees everything and unties the CRawfile block (delete frees the block).
    /// </summary>
    internal void Destroy()
    {
        FreeContent();
        Module1.delete(NoDeviceRecord);
        NoDeviceRecord = null;
        NativeObjects.Detach(Block);
    }
}
