// Stand-in for the missing native engine: the CMSScanEvents natives that the managed code calls.
// A CMSScanEvents is a block (76 bytes when the managed code allocates it) whose first int is the id
// of a RawEventTable (RawEvents.cs): segments of scan events. A device's table is owned by the device
// (CVirtualMS_GetScanEvents); one built by CMSScanEvents_Construct is owned by its caller and freed
// by CMSScanEvents_Destroy and delete.
internal partial class Module1
{
    // destructor (the memory is freed by delete): frees the segment and event blocks handed out
    internal static unsafe void CMSScanEvents_Destroy(CMSScanEvents* a0)
    {
        RawEventTable table = RawEventTable.Of(a0);
        if (table != null)
        {
            table.Free();
        }
        NativeObjects.Detach(a0);
    }

    // set the number of segments (new segments are empty; a negative count is ignored)
    internal static unsafe void CMSScanEvents_SetSegmentCount(CMSScanEvents* a0, int a1)
    {
        RawEventTable table = RawEventTable.Of(a0);
        if (table != null)
        {
            table.SegmentCount = a1;
        }
    }

    // the number of segments
    internal static unsafe int CMSScanEvents_GetSegmentCount(CMSScanEvents* a0)
    {
        RawEventTable table = RawEventTable.Of(a0);
        return table == null ? 0 : table.SegmentCount;
    }

    // in-place constructor: an empty table
    internal static unsafe CMSScanEvents* CMSScanEvents_Construct(CMSScanEvents* a0)
    {
        RawEventTable table = new RawEventTable();
        table.Block = a0;
        NativeObjects.Attach(a0, table);
        return a0;
    }

    // the event at a position counted over all segments (borrowed), or null
    internal static unsafe CScanEvent* CMSScanEvents_GetEvent(CMSScanEvents* a0, int a1)
    {
        RawEventTable table = RawEventTable.Of(a0);
        return table == null ? null : table.EventBlock(table.EventAt(a1));
    }

    // store a copy of event a1 at position a2 (RawEventTable.Put); a3 != 0 records a2 in the copy
    internal static unsafe void CMSScanEvents_SetEvent(CMSScanEvents* a0, CScanEvent* a1, int a2, int a3)
    {
        RawEventTable table = RawEventTable.Of(a0);
        EventRecord e = NativeObjects.Get<EventRecord>(a1);
        if (table != null)
        {
            table.Put(e, a2, a3 != 0);
        }
    }

    // the number of events in all segments
    internal static unsafe int CMSScanEvents_GetEventCount(CMSScanEvents* a0)
    {
        RawEventTable table = RawEventTable.Of(a0);
        return table == null ? 0 : table.EventCount;
    }

    // the events of segment a1 (borrowed), or null
    internal static unsafe CArrMSScanEvents* CMSScanEvents_GetSegment(CMSScanEvents* a0, int a1)
    {
        RawEventTable table = RawEventTable.Of(a0);
        return table == null ? null : table.SegmentBlock(a1);
    }
}
