// Stand-in for the missing native engine: CInstMethod, the instrument-method document (a structured
// storage file, IStorage.cs, whose root holds the method's <Header> and one sub-storage per device
// method). A CInstMethod is a 4-byte native block whose first int is an id into NativeObjects; its
// state is an InstMethodState. The same block is the method's CBaseIO (CBaseIO.cs forwards to the
// InstMethod* functions below when the block is an instrument method).
// The storage element is the committed state; the method's header (CBaseIO_GetHeader) is the working copy:
// saveChanges writes it into the storage element, abortChanges reloads it from there,
// CBaseIO_SaveToDisk and IStorage::Commit write the storage file.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
public partial struct CInstMethod
{
    internal int id;
}

/// <summary>
/// The state of a native instrument method.
/// </summary>
internal sealed unsafe class InstMethodState : IBaseIOState
{
    internal const string HeaderElement = "Header";
    internal const ushort MethodFileType = 0x0100;

    internal StorageNode Storage;
    internal CHeader* Header;
    internal bool Created;

    /// <summary>Format version: the revision in the method's header.</summary>
    public int Version
    {
        get { return Header == null ? 0 : Module1.CHeader_GetRevision(Header); }
    }

    /// <summary>An error is a nonzero code (InstMethod.FileIOErrors) in the low 16 bits.</summary>
    public bool IsError
    {
        get { return (LastErrorCode & 0xffffu) != 0u; }
    }

    public bool IsWarning
    {
        get { return false; }
    }

    /// <summary>True when this open created the file.</summary>
    public bool IsNewFile
    {
        get { return Created; }
    }

    public uint LastErrorCode { get; set; }

    /// <summary>The working header from the committed storage (a fresh one when it has none).</summary>
    internal void LoadHeader()
    {
        CHeader* loaded = Module1.CHeader_FromXml(Storage == null ? null : Storage.Element.Element(HeaderElement));
        if (Header == null)
        {
            Header = loaded;
            return;
        }
        *Header = *loaded;
        Module1.CHeader_Destroy(loaded);
        Module1.delete(loaded);
    }

    /// <summary>Writes the working header into the storage element.</summary>
    internal void StoreHeader()
    {
        XElement header = Module1.CHeader_ToXml(Header);
        XElement old = Storage.Element.Element(HeaderElement);
        if (old != null)
        {
            old.ReplaceWith(header);
        }
        else
        {
            Storage.Element.AddFirst(header);
        }
    }
}

internal partial class Module1
{
    /// <summary>The instrument-method state behind a CBaseIO*, or null when the block is another object.</summary>
    internal static unsafe InstMethodState InstMethodOf(CBaseIO* document)
    {
        return NativeObjects.Get<InstMethodState>(document);
    }

    /// <summary>CInstMethod::CInstMethod(): an empty method with a fresh header and no storage.</summary>
    internal static unsafe CInstMethod* CInstMethod_Construct(CInstMethod* method)
    {
        InstMethodState s = new InstMethodState();
        s.LoadHeader();
        NativeObjects.Attach(method, s);
        return method;
    }

    /// <summary>
    /// Reads the method from an open storage and keeps the storage for later saves. A new (empty)
    /// storage opened for writing gets a method-file header stamped as created now; a header that
    /// does not parse is a binary read (or write-open) error.
    /// </summary>
    internal static unsafe ThermoFisher.Foundation.IO.InstMethod.FileIOErrors CInstMethod_Open(CInstMethod* method, IStorage* storage, int forWriting)
    {
        InstMethodState s = NativeObjects.Get<InstMethodState>(method);
        StorageNode node = Module1.StorageOf(storage);
        if (node == null)
        {
            return forWriting != 0 ? ThermoFisher.Foundation.IO.InstMethod.FileIOErrors.FileWriteStorageOpenError : ThermoFisher.Foundation.IO.InstMethod.FileIOErrors.FileReadStorageOpenError;
        }
        s.Storage = node;
        bool isNew = !node.Element.HasElements;
        try
        {
            s.LoadHeader();
        }
        catch (Exception e) when (e is FormatException || e is OverflowException)
        {
            return forWriting != 0 ? ThermoFisher.Foundation.IO.InstMethod.FileIOErrors.FileWriteBinaryError : ThermoFisher.Foundation.IO.InstMethod.FileIOErrors.FileReadBinaryError;
        }
        if (isNew && forWriting != 0)
        {
            Module1.CHeader_SetFileType(s.Header, InstMethodState.MethodFileType);
            Module1.CHeader_OnCreate(s.Header);
            s.StoreHeader();
            s.Created = true;
        }
        return ThermoFisher.Foundation.IO.InstMethod.FileIOErrors.FileOK;
    }

    /// <summary>~CInstMethod: frees the header; the storage belongs to its caller.</summary>
    internal static unsafe void CInstMethod_Destroy(CInstMethod* method)
    {
        InstMethodState s = NativeObjects.Get<InstMethodState>(method);
        if (s != null && s.Header != null)
        {
            Module1.CHeader_Destroy(s.Header);
            Module1.delete(s.Header);
            s.Header = null;
        }
        NativeObjects.Detach(method);
    }

    /// <summary>saveChanges: the working state becomes the committed state (in the storage).</summary>
    internal static unsafe void InstMethod_SaveChanges(InstMethodState s)
    {
        if (s.Storage != null && s.Storage.File.Writable)
        {
            s.StoreHeader();
        }
    }

    /// <summary>abortChanges: the working state goes back to the committed state.</summary>
    internal static unsafe void InstMethod_AbortChanges(InstMethodState s)
    {
        s.LoadHeader();
    }

    /// <summary>SaveToDisk: writes the committed state to the file; 1 = saved, 0 = read-only or failed.</summary>
    internal static unsafe int InstMethod_SaveToDisk(InstMethodState s)
    {
        return s.Storage != null && s.Storage.File.Save() ? 1 : 0;
    }

    /// <summary>The method's own header.</summary>
    internal static unsafe CHeader* InstMethod_Header(InstMethodState s)
    {
        return s.Header;
    }
}
