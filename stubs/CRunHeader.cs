// Stand-in for the missing native engine: the CRunHeader natives that the managed code calls.
// A CRunHeader (a device's descriptor) is a small native block whose first int is an id into
// NativeObjects; its state is a RunHeaderState that points at a run-header record (runheader.cs).
// A device's descriptor points at the device's own record; one made by CRunHeader_Create owns its record.
using System;

/// <summary>
/// The state of a native CRunHeader: its run-header record.
/// </summary>
internal sealed unsafe class RunHeaderState
{
    internal runheader* Record;
    internal bool OwnsRecord;
}

internal partial class Module1
{
    /// <summary>
    /// The run-header record behind a descriptor.
    /// </summary>
    internal static unsafe runheader* RecordOf(CRunHeader* descriptor)
    {
        return NativeObjects.Get<RunHeaderState>(descriptor).Record;
    }

    // copies the source's run-header record into the target's
    internal static unsafe void CRunHeader_Assign(CRunHeader* descriptor, CRunHeader* source)
    {
        Buffer.MemoryCopy(RecordOf(source), RecordOf(descriptor), RunHeaderFields.Size, RunHeaderFields.Size);
    }

    internal static unsafe void CRunHeader_Destroy(CRunHeader* descriptor)
    {
        RunHeaderState s = NativeObjects.Get<RunHeaderState>(descriptor);
        if (s != null && s.OwnsRecord)
        {
            Module1.delete(s.Record);
        }
        NativeObjects.Detach(descriptor);
    }
}
