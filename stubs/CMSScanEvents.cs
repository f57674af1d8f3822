// Stand-in for the missing native engine: the CMSScanEvents natives that the managed code calls.
// A CMSScanEvents is a block (76 bytes when the managed code allocates it) whose first int is the id
// of a RawEventTable (RawEvents.cs): segments of scan events. A device's table is owned by the device
// (CVirtualMS_GetScanEvents); one built by CMSScanEvents_Construct is owned by its caller and freed
// by CMSScanEvents_Destroy and delete.
internal partial class Module1
{
    // destructor (the memory is freed by delete): frees the segment and event blocks handed out
    internal static unsafe void CMSScanEvents_Destroy(CMSScanEvents* scanEvents)
    {
        RawEventTable table = RawEventTable.Of(scanEvents);
        if (table != null)
        {
            table.Free();
        }
        NativeObjects.Detach(scanEvents);
    }

    // set the number of segments (new segments are empty; a negative count is ignored)
    internal static unsafe void CMSScanEvents_SetSegmentCount(CMSScanEvents* scanEvents, int count)
    {
        RawEventTable table = RawEventTable.Of(scanEvents);
        if (table != null)
        {
            table.SegmentCount = count;
        }
    }

    // the number of segments
    internal static unsafe int CMSScanEvents_GetSegmentCount(CMSScanEvents* scanEvents)
    {
        RawEventTable table = RawEventTable.Of(scanEvents);
        return table == null ? 0 : table.SegmentCount;
    }

    // in-place constructor: an empty table
    internal static unsafe CMSScanEvents* CMSScanEvents_Construct(CMSScanEvents* scanEvents)
    {
        RawEventTable table = new RawEventTable();
        table.Block = scanEvents;
        NativeObjects.Attach(scanEvents, table);
        return scanEvents;
    }

    // the event at a position counted over all segments (borrowed), or null
    internal static unsafe CScanEvent* CMSScanEvents_GetEvent(CMSScanEvents* scanEvents, int position)
    {
        RawEventTable table = RawEventTable.Of(scanEvents);
        return table == null ? null : table.EventBlock(table.EventAt(position));
    }

    // store a copy of scanEvent at position (RawEventTable.Put); recordPosition != 0 records the
    // position in the copy
    internal static unsafe void CMSScanEvents_SetEvent(CMSScanEvents* scanEvents, CScanEvent* scanEvent, int position, int recordPosition)
    {
        RawEventTable table = RawEventTable.Of(scanEvents);
        EventRecord e = NativeObjects.Get<EventRecord>(scanEvent);
        if (table != null)
        {
            table.Put(e, position, recordPosition != 0);
        }
    }

    // the number of events in all segments
    internal static unsafe int CMSScanEvents_GetEventCount(CMSScanEvents* scanEvents)
    {
        RawEventTable table = RawEventTable.Of(scanEvents);
        return table == null ? 0 : table.EventCount;
    }

    // the events of segment index (borrowed), or null
    internal static unsafe CArrMSScanEvents* CMSScanEvents_GetSegment(CMSScanEvents* scanEvents, int index)
    {
        RawEventTable table = RawEventTable.Of(scanEvents);
        return table == null ? null : table.SegmentBlock(index);
    }
}
