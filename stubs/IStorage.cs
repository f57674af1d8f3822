// Stand-in for the COM structured storage (IStorage) that the engine's documents live in.
// A storage file is one XML document: a tree of named storages (folders) and streams (byte blobs).
// An IStorage* is a 4-byte native block whose first int is an id into NativeObjects; its state is a
// StorageNode: the storage's element in the file's in-memory document. Nothing reaches the disk until
// the storage is committed, and a storage opened for reading never writes.
//
// XML form of a storage file:
//   <Storage>                               the root storage
//     <Header ... />                        a document's file header (CHeader.cs), when it has one
//     <Storage Name="LC Pump">              a sub-storage, by name (any depth)
//       <Stream Name="Data">AQID</Stream>   a stream: its bytes as base64
//     </Storage>
//   </Storage>
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
public partial struct IStorage
{
    internal int id;
}

/// <summary>
/// One open storage file: its path, its in-memory document, and whether it may be written.
/// </summary>
internal sealed class StorageFile
{
    internal const string StorageElement = "Storage";
    internal const string StreamElement = "Stream";
    internal const string NameAttribute = "Name";

    internal readonly string Path;
    internal readonly XDocument Document;
    internal readonly bool Writable;

    private StorageFile(string path, XDocument document, bool writable)
    {
        Path = path;
        Document = document;
        Writable = writable;
    }

    /// <summary>
    /// Opens the file (FileOpenTypes: 0 create, 1 open, 2 read-only open); null when it cannot be
    /// created, does not exist or is not a storage file.
    /// </summary>
    internal static StorageFile Open(string path, int openType, bool write)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        try
        {
            if (write && openType == 0)
            {
                StorageFile created = new StorageFile(path, new XDocument(new XElement(StorageElement)), true);
                created.Save();
                return created;
            }
            if (!File.Exists(path))
            {
                return null;
            }
            XDocument document = XDocument.Load(path);
            if (document.Root == null || document.Root.Name != StorageElement)
            {
                return null;
            }
            return new StorageFile(path, document, write && openType != 2);
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is System.Xml.XmlException || e is ArgumentException || e is NotSupportedException)
        {
            return null;
        }
    }

    /// <summary>
    /// Writes the document to the file; false for a read-only storage or a failed write.
    /// </summary>
    internal bool Save()
    {
        if (!Writable)
        {
            return false;
        }
        try
        {
            Document.Save(Path);
            return true;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            return false;
        }
    }
}

/// <summary>
/// The state of an IStorage*: one storage element of an open storage file.
/// </summary>
internal sealed class StorageNode
{
    internal readonly StorageFile File;
    internal readonly XElement Element;

    internal StorageNode(StorageFile file, XElement element)
    {
        File = file;
        Element = element;
    }
}

internal partial class Module1
{
    private const uint S_OK = 0u;
    private const uint E_POINTER = 0x80004003u;
    private const uint STG_E_ACCESSDENIED = 0x80030005u;
    private const uint STG_E_WRITEFAULT = 0x8003001Du;

    /// <summary>The storage state behind an IStorage*, or null.</summary>
    internal static unsafe StorageNode StorageOf(IStorage* storage)
    {
        return NativeObjects.Get<StorageNode>(storage);
    }

    /// <summary>
    /// Opens (or, for openType FileCreate and write, creates) the storage file fileName; null on failure.
    /// </summary>
    internal static unsafe IStorage* IStorage_Open(char* fileName, int openType, int write)
    {
        StorageFile file = StorageFile.Open(NativeObjects.Text(fileName), openType, write != 0);
        if (file == null)
        {
            return null;
        }
        return (IStorage*)NativeObjects.New(new StorageNode(file, file.Document.Root), (uint)sizeof(IStorage));
    }

    /// <summary>
    /// IStorage::Commit: writes the storage's file. A storage opened for reading cannot commit.
    /// </summary>
    internal static unsafe uint IStorage_Commit(IStorage* storage, uint commitFlags)
    {
        StorageNode node = Module1.StorageOf(storage);
        if (node == null)
        {
            return E_POINTER;
        }
        if (!node.File.Writable)
        {
            return STG_E_ACCESSDENIED;
        }
        return node.File.Save() ? S_OK : STG_E_WRITEFAULT;
    }

    /// <summary>
    /// Adds the name of every sub-storage of storage, in file order, to the string array names.
    /// </summary>
    internal static unsafe uint IStorage_EnumSubstorages(IStorage* storage, CStringArray* names)
    {
        StorageNode node = Module1.StorageOf(storage);
        if (node == null || names == null)
        {
            return E_POINTER;
        }
        foreach (XElement child in node.Element.Elements(StorageFile.StorageElement))
        {
            char* name = NativeObjects.Chars((string)child.Attribute(StorageFile.NameAttribute));
            Module1.Add(names, name);
        }
        return S_OK;
    }

    /// <summary>
    /// IStorage::Release: frees the handle; what was not committed is dropped with the document.
    /// </summary>
    internal static unsafe void IStorage_Release(IStorage* storage)
    {
        NativeObjects.Free(storage);
    }
}
