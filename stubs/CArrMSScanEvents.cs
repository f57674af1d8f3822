// Stand-in for the missing native engine: the CArrMSScanEvents natives that the managed code calls.
// A CArrMSScanEvents is a block whose first int is the id of an EventSegment (RawEvents.cs), one
// segment of a scan-event table, handed out by CMSScanEvents_GetSegment and owned by the table.
internal partial class Module1
{
    // the number of events in the segment (0 for null)
    internal static unsafe int CArrMSScanEvents_GetCount(CArrMSScanEvents* events)
    {
        EventSegment segment = NativeObjects.Get<EventSegment>(events);
        return segment == null ? 0 : segment.Events.Count;
    }

    // the index-th event of the segment (borrowed from the table), or null
    internal static unsafe CScanEvent* CArrMSScanEvents_GetEvent(CArrMSScanEvents* events, int index)
    {
        EventSegment segment = NativeObjects.Get<EventSegment>(events);
        if (segment == null || index < 0 || index >= segment.Events.Count)
        {
            return null;
        }
        return segment.Table.EventBlock(segment.Events[index]);
    }
}
