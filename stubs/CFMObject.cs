// Stand-in for the missing native engine: CFMObject, the base of the engine's file objects (CFMFile),
// which reads its content from a storage stream (IStream.cs) and then reads values from it in order.
// A CFMObject is a block whose first int is an id into NativeObjects (state: FMObjectState: the bytes
// read and a read position); a block with no state gets one on its first read.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
public partial struct CFMObject
{
    internal int id;
}

/// <summary>
/// The state of a native file object: the bytes it read and the read position.
/// </summary>
internal sealed class FMObjectState
{
    internal byte[] Data = new byte[0];
    internal int Position;
}

internal partial class Module1
{
    /// <summary>Reads the whole input stream into the object; 1 = read, 0 = no stream.</summary>
    internal static unsafe int CFMObject_Read(CFMObject* fmObject, IStream* input)
    {
        StreamNode stream = NativeObjects.Get<StreamNode>(input);
        if (stream == null)
        {
            return 0;
        }
        FMObjectState s = NativeObjects.Get<FMObjectState>(fmObject);
        if (s == null)
        {
            s = new FMObjectState();
            NativeObjects.Attach(fmObject, s);
        }
        s.Data = stream.Bytes;
        s.Position = 0;
        return 1;
    }

    /// <summary>Reads from a handle: the stand-in's only handles are its streams.</summary>
    internal static unsafe int CFMObject_Read(CFMObject* fmObject, void* handle)
    {
        return Module1.CFMObject_Read(fmObject, (IStream*)handle);
    }

    /// <summary>The next 4 bytes as a little-endian int; 0 past the end.</summary>
    internal static unsafe int CFMObject_ReadInt(CFMObject* fmObject)
    {
        FMObjectState s = NativeObjects.Get<FMObjectState>(fmObject);
        if (s == null || s.Position < 0 || s.Position + 4 > s.Data.Length)
        {
            return 0;
        }
        int value = BitConverter.ToInt32(s.Data, s.Position);
        s.Position += 4;
        return value;
    }

    /// <summary>Moves the read position byteCount bytes on.</summary>
    internal static unsafe void CFMObject_Skip(CFMObject* fmObject, uint byteCount)
    {
        FMObjectState s = NativeObjects.Get<FMObjectState>(fmObject);
        if (s != null)
        {
            s.Position += (int)byteCount;
        }
    }
}
