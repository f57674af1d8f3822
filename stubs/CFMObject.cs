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
    /// <summary>Reads the whole stream a1 into the object; 1 = read, 0 = no stream.</summary>
    internal static unsafe int CFMObject_Read(CFMObject* a0, IStream* a1)
    {
        StreamNode stream = NativeObjects.Get<StreamNode>(a1);
        if (stream == null)
        {
            return 0;
        }
        FMObjectState s = NativeObjects.Get<FMObjectState>(a0);
        if (s == null)
        {
            s = new FMObjectState();
            NativeObjects.Attach(a0, s);
        }
        s.Data = stream.Bytes;
        s.Position = 0;
        return 1;
    }

    /// <summary>Reads from a handle: the stand-in's only handles are its streams.</summary>
    internal static unsafe int CFMObject_Read(CFMObject* a0, void* a1)
    {
        return Module1.CFMObject_Read(a0, (IStream*)a1);
    }

    /// <summary>The next 4 bytes as a little-endian int; 0 past the end.</summary>
    internal static unsafe int CFMObject_ReadInt(CFMObject* a0)
    {
        FMObjectState s = NativeObjects.Get<FMObjectState>(a0);
        if (s == null || s.Position < 0 || s.Position + 4 > s.Data.Length)
        {
            return 0;
        }
        int value = BitConverter.ToInt32(s.Data, s.Position);
        s.Position += 4;
        return value;
    }

    /// <summary>Moves the read position a1 bytes on.</summary>
    internal static unsafe void CFMObject_Skip(CFMObject* a0, uint a1)
    {
        FMObjectState s = NativeObjects.Get<FMObjectState>(a0);
        if (s != null)
        {
            s.Position += (int)a1;
        }
    }
}
