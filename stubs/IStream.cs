// Stand-in for the COM stream (IStream) of a structured storage (IStorage.cs): a <Stream Name="...">
// element whose text is the stream's bytes as base64. An IStream* is a 4-byte native block whose first
// int is an id into NativeObjects; its state is a StreamNode.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
public partial struct IStream
{
    internal int id;
}

/// <summary>
/// The state of an IStream*: its element in the storage file's document.
/// </summary>
internal sealed class StreamNode
{
    internal readonly XElement Element;

    internal StreamNode(XElement element)
    {
        Element = element;
    }

    /// <summary>The stream's bytes.</summary>
    internal byte[] Bytes
    {
        get { return Convert.FromBase64String(Element.Value.Trim()); }
    }
}
