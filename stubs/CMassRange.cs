// Stand-in for the missing native engine: the CMassRange natives that the managed code calls.
// A mass range is a <Range Min Max/> element of a component's identification (QuanDocuments.cs).
internal partial class Module1
{
    // low end
    internal static unsafe double CMassRange_GetMin(CMassRange* range)
    {
        return QuanDocuments.Number(range, "Min");
    }

    // high end
    internal static unsafe double CMassRange_GetMax(CMassRange* range)
    {
        return QuanDocuments.Number(range, "Max");
    }
}
