// Stand-in for the missing native engine: the CMassRange natives that the managed code calls.
// A mass range is a <Range Min Max/> element of a component's identification (QuanDocuments.cs).
internal partial class Module1
{
    // low end
    internal static unsafe double CMassRange_GetMin(CMassRange* a0)
    {
        return QuanDocuments.Number(a0, "Min");
    }

    // high end
    internal static unsafe double CMassRange_GetMax(CMassRange* a0)
    {
        return QuanDocuments.Number(a0, "Max");
    }
}
