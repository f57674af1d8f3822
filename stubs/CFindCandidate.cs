// Stand-in for the missing native engine: the CFindCandidate natives that the managed code calls.
// A find candidate is a <FindCandidate Area EndRT ForwardFit FoundRT Height Match ReverseFit StartRT/>
// element of a <Peak> (QuanDocuments.cs).
internal partial class Module1
{
    // forward fit
    internal static unsafe double CFindCandidate_GetForwardFit(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "ForwardFit");
    }

    // reverse fit
    internal static unsafe double CFindCandidate_GetReverseFit(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "ReverseFit");
    }

    // match
    internal static unsafe double CFindCandidate_GetMatch(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "Match");
    }

    // found RT
    internal static unsafe double CFindCandidate_GetFoundRT(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "FoundRT");
    }

    // start RT
    internal static unsafe double CFindCandidate_GetStartRT(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "StartRT");
    }

    // end RT
    internal static unsafe double CFindCandidate_GetEndRT(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "EndRT");
    }

    // area
    internal static unsafe double CFindCandidate_GetArea(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "Area");
    }

    // height
    internal static unsafe double CFindCandidate_GetHeight(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "Height");
    }
}
