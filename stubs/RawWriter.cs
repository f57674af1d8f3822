// Stand-in for the missing native engine: the write side of a raw file. It turns the in-memory
// document (RawDocument.cs and the parts the other stub files add) back into the same XML that the
// reader reads, and keeps the commit point of a file open for writing.
//
//   saveChanges        commit: the document as it is now becomes the commit point (kept in memory).
//   abortChanges       roll back: the document is put back, in place, to the last commit point (the
//                      file as opened when nothing was committed); native objects handed out stay
//                      valid, devices added since are dropped from the file.
//   saveRawFile        commit, set the in-acquisition flag (FileInfo InAcquisition and each run
//                      header's InAcquisition), and write the document to its path.
//   remapFileView      reload the document, in place, from the file on disk (a reader following a
//                      file that another RawFile is still writing sees the new scans and logs).
// In a read-only file saveRawFile gives 0 and commit and roll back do nothing; every write native
// refuses (0 or false).
//
// What the writer puts out (every element is also what the reader reads):
//   <RawFile Version="66">
//     <FileInfo InAcquisition="0" MethodEmbedded="0" MSDataOffset="0"> <UserLabel>..</UserLabel> x5
//     <SeqRow .../> <AutoSampler .../>                       every field
//     <Device Type="MS">                                     devices in controller order
//       <InstID Valid="1" AbsorbanceUnits="AU"> <ChannelLabel>..</ChannelLabel>* </InstID>
//       <RunHeader ... />                                    every field
//       <ScanEvents> ... </ScanEvents>                       the scan-event table (RawEvents.cs form)
//       <Scan Number PacketType Event Segment Packets StartTime TIC BasePeakIntensity BasePeakMass
//             LowMass HighMass MassResolution [Channels UniformTime Frequency ShortWavelength
//             LongWavelength for UV-type devices]>
//         <Segment LowMass HighMass> <Peak Position Intensity BasePeak Flags/>* </Segment>*
//         <Label Mass Intensity Resolution Baseline Noise Charge Flags/>* <Noise Mass Noise Baseline/>*
//       </Scan>*
//       <StatusLog> <Field Label Type Length|Precision Scientific/>* <Record RT Data/>* </StatusLog>
//       <TrailerExtra> fields, <Record Scan Data/>* </TrailerExtra>   <TuneData> fields, <Record Data/>*
//       <ErrorLog/> and any other child of the device as it was read
//     </Device>
//     <InstrumentMethod/> and any other child of the root as it was read
//   </RawFile>
// PacketType and Flags are written as numbers, log records as Data (base64 of the packed record).
// Writes: a log's layout (StatusLog, TrailerExtra, TuneData header) can be written while the log has
// no records; records are appended after it (a trailer record belongs to the device's next scan in
// order). A scan is appended with the number after the device's last one; its event goes into the
// device's table (an equal event of the scan's segment is used again); the run header's
// FirstSpectrum (first scan), LastSpectrum, time and mass range widen to take it in, and the log
// counts (NumStatusLog, NumTrailerExtra, NumTuneData) follow the records written.
// A file-info record on its own (FileInfoWrites) is stored (OnSave to an OS file handle, OnConvert
// to or from memory) as the UTF-8 text of its <FileInfo> element, with its <Controller Type Index
// Offset/> records, and a terminating zero byte.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using static XmlValues;

internal sealed unsafe partial class RawDocument
{
    /// <summary>
    /// The document at the last commit point.
    /// </summary>
    internal XElement Committed;
    /// <summary>
    /// Devices dropped by a roll back or a reload: their native blocks stay valid until the file closes.
    /// </summary>
    internal readonly List<RawDevice> Retired = new List<RawDevice>();

    private static readonly string[] OwnRootElements = { "FileInfo", "SeqRow", "AutoSampler", "Device" };

    internal bool Writable
    {
        get { return OpenFlag != (int)ThermoFisher.Foundation.IO.OpenFlag.ReadOnly && Root != null && !IsError; }
    }

    internal RawfileInfoState Info
    {
        get { return NativeObjects.Get<RawfileInfoState>(FileInfo); }
    }

    /// <summary>
    /// The document as XML (the form at the top of this file).
    /// </summary>
    internal XElement ToXml()
    {
        XElement root = new XElement("RawFile", new XAttribute("Version", Num(Version)));
        XElement fileInfo = FileInfoWrites.ToXml(Info, false);
        root.Add(fileInfo);
        root.Add(NativeObjects.Get<SeqRowState>(SeqRow).ToXml("SeqRow"));
        root.Add(NativeObjects.Get<ASInfoState>(AutoSampler).ToXml());
        foreach (RawDevice d in Devices)
        {
            root.Add(d.ToXml());
        }
        foreach (XElement other in Root.Elements())
        {
            if (Array.IndexOf(OwnRootElements, other.Name.LocalName) < 0)
            {
                root.Add(new XElement(other));
            }
        }
        return root;
    }

    internal void Commit()
    {
        Committed = ToXml();
    }

    internal void Abort()
    {
        Reload(Committed);
    }

    /// <summary>
    /// Commits and writes the document to its path; 1 on success.
    /// </summary>
    internal int Save(bool inAcquisition)
    {
        if (!Writable || string.IsNullOrEmpty(Path))
        {
            return 0;
        }
        Info.InAcquisition = inAcquisition ? 1 : 0;
        foreach (RawDevice d in Devices)
        {
            *(int*)((byte*)d.Record + 584) = inAcquisition ? 1 : 0;
        }
        Commit();
        try
        {
            // written whole to a temporary file, then moved over the old one, so a reader never
            // sees half a document
            string temp = Path + ".tmp";
            new XDocument(Committed).Save(temp);
            if (File.Exists(Path))
            {
                File.Delete(Path);
            }
            File.Move(temp, Path);
        }
        catch (IOException)
        {
            return 0;
        }
        catch (UnauthorizedAccessException)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Reloads the document from its file on disk, in place; 1 on success, 0 when the file cannot be read.
    /// </summary>
    internal int Remap()
    {
        if (Root == null || string.IsNullOrEmpty(Path) || !File.Exists(Path))
        {
            return 0;
        }
        XElement root;
        try
        {
            root = LoadRoot(Path);
        }
        catch (Exception e) when (e is System.Xml.XmlException || e is IOException || e is InvalidDataException)
        {
            return 0;
        }
        XElement before = ToXml();
        try
        {
            Reload(root);
        }
        catch (Exception e) when (e is InvalidDataException || e is FormatException || e is OverflowException || e is ArgumentException)
        {
            Reload(before);
            return 0;
        }
        Committed = new XElement(root);
        return 1;
    }

    /// <summary>
    /// Puts the document's state back to the one the XML describes, keeping every native object
    /// that was handed out (the device blocks, file info, sequence row, autosampler record).
    /// </summary>
    internal void Reload(XElement source)
    {
        XElement methods = Root.Element(RawMethods.ElementName);
        Root.ReplaceAll(source.Attributes(), source.Nodes());
        XElement placed = Root.Element(RawMethods.ElementName);
        if (methods != null)
        {
            // the method storage handed out works on this element: keep it, with the new content
            if (placed != null)
            {
                methods.ReplaceAll(placed.Attributes(), placed.Nodes());
                placed.ReplaceWith(methods);
            }
            else
            {
                methods.RemoveAll();
            }
        }
        Version = XmlValues.Int(Root, "Version", DefaultVersion);
        RawfileInfoState info = Info;
        RawfileInfoState read = RawfileInfoState.FromXml(Root.Element("FileInfo"));
        Array.Copy(read.UserLabels, info.UserLabels, RawfileInfoState.UserLabelCount);
        info.InAcquisition = read.InAcquisition;
        info.MethodEmbedded = read.MethodEmbedded;
        info.MSDataOffset = read.MSDataOffset;
        SeqRowState row = NativeObjects.Get<SeqRowState>(SeqRow);
        SeqRowState readRow = SeqRowState.FromXml(Root.Element("SeqRow"));
        Array.Copy(readRow.Ints, row.Ints, row.Ints.Length);
        Array.Copy(readRow.Doubles, row.Doubles, row.Doubles.Length);
        Array.Copy(readRow.Texts, row.Texts, row.Texts.Length);
        ASInfoState sampler = NativeObjects.Get<ASInfoState>(AutoSampler);
        ASInfoState readSampler = ASInfoState.FromXml(Root.Element("AutoSampler"));
        Array.Copy(readSampler.Numbers, sampler.Numbers, sampler.Numbers.Length);
        sampler.TrayName = readSampler.TrayName;
        List<XElement> devices = Root.Elements("Device").ToList();
        for (int i = 0; i < devices.Count; i++)
        {
            if (i < Devices.Count)
            {
                if (RawfileInfoState.ParseDeviceType((string)devices[i].Attribute("Type")) != Devices[i].Type)
                {
                    throw new InvalidDataException("device " + i + " changed its type");
                }
                Devices[i].Reload(devices[i]);
                *(long*)((byte*)info.Controllers[i] + 8) = *(long*)((byte*)Devices[i].Record + 7472);
            }
            else
            {
                AddDevice(devices[i], info);
            }
        }
        while (Devices.Count > devices.Count)
        {
            RawDevice d = Devices[Devices.Count - 1];
            Devices.RemoveAt(Devices.Count - 1);
            Retired.Add(d);
            if (Current == d)
            {
                Current = null;
            }
        }
        info.TrimControllers(Devices.Count);
    }

    /// <summary>
    /// Adds a new, empty device of the type as the next controller (a file open for writing only).
    /// </summary>
    internal RawDevice NewDevice(VirtualDeviceType type)
    {
        if (!Writable || type == VirtualDeviceType.NoDevice)
        {
            return null;
        }
        XElement e = new XElement("Device", new XAttribute("Type", RawDevice.TypeName(type)));
        Root.Add(e);
        return AddDevice(e, Info);
    }

    internal void FreeRetired()
    {
        foreach (RawDevice d in Retired)
        {
            d.Free();
        }
        Retired.Clear();
    }
}

internal sealed unsafe partial class RawDevice
{
    private static readonly string[] TypeNames = { "MS", "MSAnalog", "Analog", "PDA", "UV", "Status" };
    private static readonly string[] OwnElements = { "InstID", "RunHeader", "ScanEvents", "Scan", "StatusLog", "TrailerExtra", "TuneData" };
    /// <summary>
    /// UV indexes and log records replaced by a reload: valid for their holders until the file closes.
    /// </summary>
    private readonly List<IntPtr> retired = new List<IntPtr>();

    internal static string TypeName(VirtualDeviceType type)
    {
        int t = (int)type;
        return t >= 0 && t < TypeNames.Length ? TypeNames[t] : Num(t);
    }

    private bool UVType
    {
        get { return Type == VirtualDeviceType.MSAnalog || Type == VirtualDeviceType.Analog || Type == VirtualDeviceType.PDA || Type == VirtualDeviceType.UV; }
    }

    internal bool Writable
    {
        get { return Document.Writable && Document.Devices.Contains(this); }
    }

    internal XElement ToXml()
    {
        XElement e = new XElement("Device", new XAttribute("Type", TypeName(Type)));
        e.Add(NativeObjects.Get<InstIdState>(InstID).ToXml());
        e.Add(RunHeaderFields.ToXml(Record));
        if (Events.SegmentCount != 0)
        {
            e.Add(Events.ToXml());
        }
        foreach (ScanRecord r in Scans)
        {
            e.Add(ScanXml(r));
        }
        foreach (GenericLog log in Logs)
        {
            AddLog(e, log);
        }
        foreach (XElement other in Element.Elements())
        {
            if (Array.IndexOf(OwnElements, other.Name.LocalName) < 0)
            {
                e.Add(new XElement(other));
            }
        }
        return e;
    }

    private XElement ScanXml(ScanRecord r)
    {
        XElement e = new XElement("Scan",
            new XAttribute("Number", Num(r.Number)),
            new XAttribute("PacketType", Num(r.PacketType)),
            new XAttribute("Event", Num(r.Event)),
            new XAttribute("Segment", Num(r.Segment)),
            new XAttribute("Packets", Num(r.Packets)),
            new XAttribute("StartTime", Num(r.StartTime)),
            new XAttribute("TIC", Num(r.TIC)),
            new XAttribute("BasePeakIntensity", Num(r.BasePeakIntensity)),
            new XAttribute("BasePeakMass", Num(r.BasePeakMass)),
            new XAttribute("LowMass", Num(r.LowMass)),
            new XAttribute("HighMass", Num(r.HighMass)),
            new XAttribute("MassResolution", Num(r.MassResolution)));
        if (UVType)
        {
            e.Add(new XAttribute("Channels", Num(r.Channels)),
                new XAttribute("UniformTime", r.UniformTime ? "1" : "0"),
                new XAttribute("Frequency", Num(r.Frequency)),
                new XAttribute("ShortWavelength", Num(r.ShortWavelength)),
                new XAttribute("LongWavelength", Num(r.LongWavelength)));
        }
        for (int s = 0; s < r.SegmentPoints.Count; s++)
        {
            XElement segment = new XElement("Segment", new XAttribute("LowMass", Num(r.SegmentLow[s])), new XAttribute("HighMass", Num(r.SegmentHigh[s])));
            foreach (ScanPoint p in r.SegmentPoints[s])
            {
                segment.Add(new XElement("Peak", new XAttribute("Position", Num(p.Position)), new XAttribute("Intensity", Num(p.Intensity)),
                    new XAttribute("BasePeak", Num(p.BasePeak)), new XAttribute("Flags", Num(p.Flags))));
            }
            e.Add(segment);
        }
        foreach (ScanLabel l in r.Labels)
        {
            e.Add(new XElement("Label", new XAttribute("Mass", Num(l.Mass)), new XAttribute("Intensity", Num(l.Intensity)),
                new XAttribute("Resolution", Num(l.Resolution)), new XAttribute("Baseline", Num(l.Baseline)),
                new XAttribute("Noise", Num(l.Noise)), new XAttribute("Charge", Num(l.Charge)), new XAttribute("Flags", Num(l.Flags))));
        }
        foreach (float[] n in r.Noise)
        {
            e.Add(new XElement("Noise", new XAttribute("Mass", Num(n[0])), new XAttribute("Noise", Num(n[1])), new XAttribute("Baseline", Num(n[2]))));
        }
        return e;
    }

    private static void AddLog(XElement device, GenericLog log)
    {
        if (!log.Present)
        {
            return;
        }
        XElement e = new XElement(log.Name);
        int fields = Module1.getNumberFields(log.Header);
        for (int i = 0; i < fields; i++)
        {
            CGenericDataItem* item = Module1.CGenericDataHeader_GetItem(log.Header, i);
            eGenericDataTypes type = Module1.getDataType(item);
            XElement f = new XElement("Field", new XAttribute("Label", Module1.ItemLabel(item)), new XAttribute("Type", type.ToString()));
            uint slot = Module1.CGenericDataItem_GetPrecision(item);
            if (slot != 0)
            {
                bool text = type == eGenericDataTypes.ASCIIZTYPE || type == eGenericDataTypes.STRINGTYPE;
                f.Add(new XAttribute(text ? "Length" : "Precision", Num(slot)));
            }
            if (Module1.getFloatDataIsSci(item) != 0)
            {
                f.Add(new XAttribute("Scientific", "1"));
            }
            e.Add(f);
        }
        int size = Math.Max(Module1.CGenericDataHeader_GetRecordSize(log.Header), 0);
        Dictionary<int, int> scanOf = new Dictionary<int, int>();
        foreach (KeyValuePair<int, int> k in log.ScanRecords)
        {
            scanOf[k.Value] = k.Key;
        }
        for (int i = 0; i < log.Count; i++)
        {
            byte[] bytes = new byte[size];
            byte* record = log.At(i);
            for (int k = 0; k < size; k++)
            {
                bytes[k] = record[k];
            }
            XElement r = new XElement("Record");
            if (log.Key == RecordKey.Time)
            {
                r.Add(new XAttribute("RT", Num(log.Times[i])));
            }
            if (log.Key == RecordKey.Scan)
            {
                int scan;
                if (!scanOf.TryGetValue(i, out scan))
                {
                    continue;
                }
                r.Add(new XAttribute("Scan", Num(scan)));
            }
            r.Add(new XAttribute("Data", Convert.ToBase64String(bytes)));
            e.Add(r);
        }
        device.Add(e);
    }

    /// <summary>
    /// Puts the device back to the state the element describes (its type stays).
    /// </summary>
    internal void Reload(XElement e)
    {
        Element = e;
        ReadRecord();
        NativeObjects.Get<InstIdState>(InstID).CopyFrom(InstIdState.FromXml(e.Element("InstID")));
        ReadEvents();
        scanCache.Clear();
        // UV indexes handed out stay valid until the file closes
        retired.AddRange(uvIndexes.Values);
        uvIndexes.Clear();
        ReadScans();
        foreach (GenericLog log in Logs)
        {
            ClearLog(log);
        }
        RawLogs.Load(this);
    }

    private void FreeRetired()
    {
        foreach (IntPtr p in retired)
        {
            Module1.delete((void*)p);
        }
        retired.Clear();
    }

    private void ClearLog(GenericLog log)
    {
        retired.AddRange(log.Records);
        log.Records.Clear();
        log.Times.Clear();
        log.ScanRecords.Clear();
        log.Present = false;
        Module1.setNumberFields(log.Header, 0);
    }
}

/// <summary>
/// The device writes: logs, instrument ID, expected run time, scans.
/// </summary>
internal sealed unsafe partial class RawDevice
{
    private const int ExpectedRunTimeOffset = 3720;

    /// <summary>
    /// Sets the layout of a log that has no records yet (a copy of the header); 1 on success, 0 for a
    /// read-only file, a header with a field of unknown size, or a log that already has records.
    /// </summary>
    internal int WriteLogHeader(GenericLog log, CGenericDataHeader* header)
    {
        if (!Writable || header == null || log.Count != 0 || Module1.CGenericDataHeader_GetRecordSize(header) < 0)
        {
            return 0;
        }
        Module1.CGenericDataHeader_Assign(log.Header, header);
        log.Present = true;
        RawLogs.SetCount(this, log.CountOffset, 0);
        return 1;
    }

    /// <summary>
    /// Appends a copy of a packed record (the size the log's header gives) with its time (status log)
    /// or scan number (trailer extra, scan &gt; 0); 1 on success, 0 for a read-only file, a log without
    /// a header, no data, or a scan that has a record already. On a device without scans a status
    /// record widens the run header's time range to its time.
    /// </summary>
    internal int AppendLogRecord(GenericLog log, byte* data, double time, int scan)
    {
        int size = Module1.CGenericDataHeader_GetRecordSize(log.Header);
        if (!Writable || !log.Present || data == null || size < 0 || (scan > 0 && log.ScanRecords.ContainsKey(scan)))
        {
            return 0;
        }
        log.Records.Add((IntPtr)Module1.CopyOf(data, size));
        if (log.Key == RecordKey.Time)
        {
            log.Times.Add(time);
            if (Scans.Count == 0)
            {
                // a device without scans: its status records give the run's time range
                bool first = log.Times.Count == 1;
                Record->TimeRangeMin = first ? time : Math.Min(Record->TimeRangeMin, time);
                Record->TimeRangeMax = first ? time : Math.Max(Record->TimeRangeMax, time);
            }
        }
        if (scan > 0)
        {
            log.ScanRecords.Add(scan, log.Records.Count - 1);
        }
        RawLogs.SetCount(this, log.CountOffset, log.Count);
        return 1;
    }

    /// <summary>
    /// The scan number the next trailer record belongs to: the trailer records follow the scans in
    /// order, so record n belongs to the device's n-th scan (past the scans: the number after the last).
    /// </summary>
    internal int NextTrailerScan()
    {
        int n = TrailerExtra.Count;
        if (n < Scans.Count)
        {
            return Scans[n].Number;
        }
        return Scans.Count == 0 ? n + 1 : Scans[Scans.Count - 1].Number + (n - Scans.Count + 1);
    }

    internal int WriteInstID(CInstID* id)
    {
        if (!Writable || id == null)
        {
            return 0;
        }
        NativeObjects.Get<InstIdState>(InstID).CopyFrom(NativeObjects.Get<InstIdState>(id));
        return 1;
    }

    internal int WriteExpectedRunTime(double time)
    {
        if (!Writable)
        {
            return 0;
        }
        *(double*)((byte*)Record + ExpectedRunTimeOffset) = time;
        return 1;
    }

    /// <summary>
    /// The number of an event equal to the given one in the segment of the device's table, adding a
    /// copy when there is none.
    /// </summary>
    private int FindOrAddEvent(int segment, EventRecord scanEvent)
    {
        XElement wanted = scanEvent.ToXml();
        if (segment < Events.SegmentCount)
        {
            List<EventRecord> events = Events.Segments[segment].Events;
            for (int i = 0; i < events.Count; i++)
            {
                if (XNode.DeepEquals(events[i].ToXml(), wanted))
                {
                    return i;
                }
            }
        }
        return Events.Add(segment, scanEvent);
    }

    /// <summary>
    /// The device's scan-event table becomes a copy of the given one (a file open for writing).
    /// </summary>
    internal int WriteEvents(RawEventTable table)
    {
        if (!Writable || table == null)
        {
            return 0;
        }
        if (table != Events)
        {
            Events.CopyFrom(table);
        }
        return 1;
    }

    /// <summary>
    /// The device becomes a copy of the other one's data (its own type and place stay).
    /// </summary>
    internal void CopyFrom(RawDevice source)
    {
        if (source == this || !Writable)
        {
            return;
        }
        XElement e = source.ToXml();
        e.SetAttributeValue("Type", TypeName(Type));
        Element.ReplaceAll(e.Attributes(), e.Nodes());
        Reload(Element);
    }

    /// <summary>
    /// Appends a copy of the scan as the device's next scan (number: one after the last) and widens
    /// the run header to it; the scan number, or 0 for a read-only file. With an event, the scan's
    /// event is that one: an equal event of the scan's segment in the device's table, or else a copy
    /// added to that segment (without one, the scan keeps the event and segment of its index).
    /// </summary>
    internal int AppendScan(RawScanState s, EventRecord scanEvent)
    {
        if (!Writable || s == null)
        {
            return 0;
        }
        bool first = Scans.Count == 0;
        int number = first ? 1 : Scans[Scans.Count - 1].Number + 1;
        ScanRecord r = RawScanWrites.ToRecord(s, number);
        if (scanEvent != null)
        {
            r.Event = FindOrAddEvent(r.Segment, scanEvent);
        }
        Scans.Add(r);
        ScanByNumber.Add(number, r);
        runheader* h = Record;
        if (first)
        {
            h->FirstSpectrum = number;
            h->TimeRangeMin = r.StartTime;
            h->TimeRangeMax = r.StartTime;
            h->MassRangeMin = r.LowMass;
            h->MassRangeMax = r.HighMass;
        }
        else
        {
            h->TimeRangeMin = Math.Min(h->TimeRangeMin, r.StartTime);
            h->TimeRangeMax = Math.Max(h->TimeRangeMax, r.StartTime);
            h->MassRangeMin = Math.Min(h->MassRangeMin, r.LowMass);
            h->MassRangeMax = Math.Max(h->MassRangeMax, r.HighMass);
        }
        h->LastSpectrum = number;
        return number;
    }
}

/// <summary>
/// The write natives of a CRawScan: they change the scan object only (not the file it came from).
/// </summary>
internal static unsafe class RawScanWrites
{
    /// <summary>
    /// The scan as a record of the file, numbered as given.
    /// </summary>
    internal static ScanRecord ToRecord(RawScanState s, int number)
    {
        ScanRecord r = new ScanRecord();
        _fi_scan_index* x = s.Index;
        r.Number = number;
        r.Event = x->ScanEvent;
        r.Segment = x->Segment;
        r.PacketType = x->PacketType;
        r.Packets = x->Packets;
        r.StartTime = x->StartTime;
        r.TIC = x->TIC;
        r.BasePeakIntensity = x->BasePeakIntensity;
        r.BasePeakMass = x->BasePeakMass;
        r.LowMass = x->LowMass;
        r.HighMass = x->HighMass;
        r.MassResolution = s.MassResolution;
        for (int seg = 0; seg < s.Segments; seg++)
        {
            r.SegmentLow.Add(s.SegmentLow[seg]);
            r.SegmentHigh.Add(s.SegmentHigh[seg]);
            ScanPoint[] points = new ScanPoint[s.Count(seg)];
            _fi_data_peak* p = s.Peaks + s.SegmentStart[seg];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = ScanPoint.Of(p[i]);
            }
            r.SegmentPoints.Add(points);
        }
        r.Channels = s.SegmentStart[s.Segments];
        r.ShortWavelength = r.LowMass;
        r.LongWavelength = r.HighMass;
        for (int i = 0; i < s.LabelCount; i++)
        {
            r.Labels.Add(ScanMath.Label(s, i));
        }
        for (int i = 0; i < s.NoiseCount; i++)
        {
            r.Noise.Add(new[] { s.Noise[i].Mass, s.Noise[i].Noise, s.Noise[i].Baseline });
        }
        return r;
    }

    /// <summary>
    /// Puts the peaks of each segment (given as start, count into the old array) into a new array.
    /// </summary>
    private static void Repack(RawScanState s, int segments)
    {
        int keep = Math.Min(segments, s.Segments);
        int[] start = new int[segments + 1];
        int total = 0;
        for (int seg = 0; seg < segments; seg++)
        {
            start[seg] = total;
            total += seg < keep ? s.Count(seg) : 0;
        }
        start[segments] = total;
        _fi_data_peak* peaks = (_fi_data_peak*)Module1.@new((uint)Math.Max(1, total * sizeof(_fi_data_peak)));
        for (int seg = 0; seg < keep; seg++)
        {
            _fi_data_peak* from = s.Peaks + s.SegmentStart[seg];
            for (int i = 0; i < s.Count(seg); i++)
            {
                peaks[start[seg] + i] = from[i];
            }
        }
        double[] low = new double[segments];
        double[] high = new double[segments];
        Array.Copy(s.SegmentLow, low, keep);
        Array.Copy(s.SegmentHigh, high, keep);
        Module1.delete(s.Peaks);
        s.Peaks = peaks;
        s.SegmentStart = start;
        s.SegmentLow = low;
        s.SegmentHigh = high;
    }

    /// <summary>
    /// The scan gets n segments: the first ones keep their peaks and range, new ones are empty
    /// (range 0-0), dropped ones lose their peaks. The packet count follows.
    /// </summary>
    internal static void SetSegments(RawScanState s, int n)
    {
        if (n < 0)
        {
            return;
        }
        Repack(s, n);
        s.Index->Packets = s.SegmentStart[n];
        s.Modified = true;
    }

    /// <summary>
    /// Sets a segment's mass range; the scan's mass range is then that of all its segments.
    /// </summary>
    internal static void SetSegmentRange(RawScanState s, double low, double high, int segment)
    {
        if (segment < 0 || segment >= s.Segments)
        {
            return;
        }
        s.SegmentLow[segment] = low;
        s.SegmentHigh[segment] = high;
        double lo = double.MaxValue;
        double hi = double.MinValue;
        for (int seg = 0; seg < s.Segments; seg++)
        {
            lo = Math.Min(lo, s.SegmentLow[seg]);
            hi = Math.Max(hi, s.SegmentHigh[seg]);
        }
        s.Index->LowMass = lo;
        s.Index->HighMass = hi;
        s.Modified = true;
    }

    internal static bool SetLabels(RawScanState s, LabelPeak* labels, int n)
    {
        if (n < 0 || (n > 0 && labels == null))
        {
            return false;
        }
        LabelPeak* copy = (LabelPeak*)Module1.CopyOf(labels, n * 26);
        Module1.delete(s.Labels);
        s.Labels = copy;
        s.LabelCount = n;
        s.Modified = true;
        return true;
    }

    internal static bool SetNoise(RawScanState s, NoiseInfoPacket* packets, int n)
    {
        if (n < 0 || (n > 0 && packets == null))
        {
            return false;
        }
        NoiseInfoPacket* copy = (NoiseInfoPacket*)Module1.CopyOf(packets, n * sizeof(NoiseInfoPacket));
        Module1.delete(s.Noise);
        s.Noise = copy;
        s.NoiseCount = n;
        s.Modified = true;
        return true;
    }

    /// <summary>
    /// The target becomes a copy of the source (index, peaks, labels, noise, resolution, device).
    /// </summary>
    internal static void Copy(RawScanState target, RawScanState source)
    {
        if (target == source)
        {
            return;
        }
        *target.Index = *source.Index;
        target.Device = source.Device;
        target.MassResolution = source.MassResolution;
        Module1.delete(target.Peaks);
        target.Peaks = (_fi_data_peak*)Module1.CopyOf(source.Peaks, source.SegmentStart[source.Segments] * sizeof(_fi_data_peak));
        target.SegmentStart = (int[])source.SegmentStart.Clone();
        target.SegmentLow = (double[])source.SegmentLow.Clone();
        target.SegmentHigh = (double[])source.SegmentHigh.Clone();
        Module1.delete(target.Labels);
        target.Labels = source.Labels == null ? null : (LabelPeak*)Module1.CopyOf(source.Labels, source.LabelCount * 26);
        target.LabelCount = source.LabelCount;
        Module1.delete(target.Noise);
        target.Noise = source.Noise == null ? null : (NoiseInfoPacket*)Module1.CopyOf(source.Noise, source.NoiseCount * sizeof(NoiseInfoPacket));
        target.NoiseCount = source.NoiseCount;
        target.Modified = true;
    }
}

/// <summary>
/// The file-info record on its own (RawFileInfo): a new record, its stored form (the FileInfo
/// element with its Controller records, UTF-8, zero-terminated), and a fresh read of the file it
/// came from.
/// </summary>
internal static unsafe class FileInfoWrites
{
    internal static XElement ToXml(RawfileInfoState s, bool controllers)
    {
        XElement e = new XElement("FileInfo",
            new XAttribute("InAcquisition", Num(s.InAcquisition)),
            new XAttribute("MethodEmbedded", Num(s.MethodEmbedded)),
            new XAttribute("MSDataOffset", Num(s.MSDataOffset)));
        foreach (string label in s.UserLabels)
        {
            e.Add(new XElement("UserLabel", label));
        }
        if (controllers)
        {
            foreach (IntPtr c in s.Controllers)
            {
                e.Add(new XElement("Controller",
                    new XAttribute("Type", RawDevice.TypeName((VirtualDeviceType)(*(int*)c))),
                    new XAttribute("Index", Num(*(int*)((byte*)c + 4))),
                    new XAttribute("Offset", Num(*(long*)((byte*)c + 8)))));
            }
        }
        return e;
    }

    /// <summary>
    /// A new record: no labels, flags, offset or controllers. 1.
    /// </summary>
    internal static int OnCreate(RawfileInfoState s)
    {
        s.CopyFrom(new RawfileInfoState());
        return 1;
    }

    private static byte[] Stored(RawfileInfoState s)
    {
        byte[] text = System.Text.Encoding.UTF8.GetBytes(ToXml(s, true).ToString(SaveOptions.DisableFormatting));
        byte[] bytes = new byte[text.Length + 1];
        Array.Copy(text, bytes, text.Length);
        return bytes;
    }

    /// <summary>
    /// Writes the stored form at the current position of an open OS file handle; 1 on success.
    /// </summary>
    internal static int WriteToHandle(RawfileInfoState s, IntPtr handle)
    {
        if (handle == IntPtr.Zero || handle == new IntPtr(-1))
        {
            return 0;
        }
        try
        {
            using (FileStream f = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Write))
            {
                byte[] bytes = Stored(s);
                f.Write(bytes, 0, bytes.Length);
            }
            return 1;
        }
        catch (Exception e) when (e is IOException || e is ArgumentException || e is UnauthorizedAccessException || e is NotSupportedException)
        {
            return 0;
        }
    }

    /// <summary>
    /// Reads (readFlag) the stored form at memory + offset into the record, or writes it there (the
    /// caller's buffer must hold it); a revision newer than the stand-in's format is refused. 1 on success.
    /// </summary>
    internal static int Convert(RawfileInfoState s, byte* memory, uint offset, bool readFlag, int revision)
    {
        if (memory == null || revision > RawDocument.DefaultVersion)
        {
            return 0;
        }
        byte* p = memory + offset;
        if (!readFlag)
        {
            byte[] bytes = Stored(s);
            for (int i = 0; i < bytes.Length; i++)
            {
                p[i] = bytes[i];
            }
            return 1;
        }
        int n = 0;
        while (p[n] != 0)
        {
            n++;
        }
        try
        {
            XElement e = XElement.Parse(new string((sbyte*)p, 0, n, System.Text.Encoding.UTF8));
            if (e.Name != "FileInfo")
            {
                return 0;
            }
            string path = s.Path;
            s.CopyFrom(RawfileInfoState.FromXml(e));
            s.Path = path;
            return 1;
        }
        catch (Exception e) when (e is System.Xml.XmlException || e is FormatException || e is OverflowException || e is ArgumentException)
        {
            return 0;
        }
    }

    /// <summary>
    /// Reads the record again from the raw file it came from (its controllers from the file's
    /// devices); 1 on success, 0 for a record of no file or a file that cannot be read.
    /// </summary>
    internal static int Remap(RawfileInfoState s)
    {
        if (string.IsNullOrEmpty(s.Path) || !File.Exists(s.Path))
        {
            return 0;
        }
        try
        {
            XElement root = RawDocument.LoadRoot(s.Path);
            RawfileInfoState read = RawfileInfoState.FromXml(root.Element("FileInfo"));
            if (read.Controllers.Count != 0)
            {
                read.FreeControllers();
                return 0;
            }
            foreach (XElement d in root.Elements("Device"))
            {
                VirtualDeviceType type = RawfileInfoState.ParseDeviceType((string)d.Attribute("Type"));
                read.AddController(type, read.CountOfType(type), XmlValues.Long(d.Element("RunHeader"), "Offset", 0L));
            }
            string path = s.Path;
            s.CopyFrom(read);
            s.Path = path;
            read.FreeControllers();
            return 1;
        }
        catch (Exception e) when (e is System.Xml.XmlException || e is IOException || e is InvalidDataException || e is FormatException || e is OverflowException || e is ArgumentException)
        {
            return 0;
        }
    }
}
