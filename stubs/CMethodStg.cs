// Stand-in for the missing native engine: CMethodStg, the instrument-method storage embedded in a
// document (a raw file's methods). It is a storage in the form of IStorage.cs: one sub-storage per
// device method. A CMethodStg is a native block: +0 an id into NativeObjects (state: its storage
// element), +4 the CMethodInformation that getMethodInformation hands out, filled by
// readInstrumentMethodInformation. Build one with CMethodStg_FromXml from the document's <Storage>.
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential)]
public partial struct CMethodStg
{
    internal int id;
    internal CMethodInformation information;
}

internal partial class Module1
{
    /// <summary>
    /// A new native method storage over a storage element (IStorage.cs form); null gives an empty one.
    /// Free it with CMethodStg_Delete.
    /// </summary>
    internal static unsafe CMethodStg* CMethodStg_FromXml(XElement storage)
    {
        return (CMethodStg*)NativeObjects.New(storage ?? new XElement(StorageFile.StorageElement), (uint)sizeof(CMethodStg));
    }

    internal static unsafe void CMethodStg_Delete(CMethodStg* methodStorage)
    {
        NativeObjects.Free(methodStorage);
    }

    /// <summary>The directory of methods, as last read by readInstrumentMethodInformation.</summary>
    internal static unsafe CMethodInformation* getMethodInformation(CMethodStg* methodStorage)
    {
        return &methodStorage->information;
    }

    /// <summary>Reads the directory of methods: one per device sub-storage.</summary>
    internal static unsafe void readInstrumentMethodInformation(CMethodStg* methodStorage)
    {
        methodStorage->information.InstrumentMethodCount = NativeObjects.Get<XElement>(methodStorage).Elements(StorageFile.StorageElement).Count();
    }
}
