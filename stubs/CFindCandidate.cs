// Stand-in for the missing native engine: the CFindCandidate natives that the managed code calls.
// A find candidate is a <FindCandidate Area EndRT ForwardFit FoundRT Height Match ReverseFit StartRT/>
// element of a <Peak> (QuanDocuments.cs).
internal partial class Module1
{
    // forward fit
    internal static unsafe double CFindCandidate_GetForwardFit(CFindCandidate* candidate)
    {
        return QuanDocuments.Number(candidate, "ForwardFit");
    }

    // reverse fit
    internal static unsafe double CFindCandidate_GetReverseFit(CFindCandidate* candidate)
    {
        return QuanDocuments.Number(candidate, "ReverseFit");
    }

    // match
    internal static unsafe double CFindCandidate_GetMatch(CFindCandidate* candidate)
    {
        return QuanDocuments.Number(candidate, "Match");
    }

    // found RT
    internal static unsafe double CFindCandidate_GetFoundRT(CFindCandidate* candidate)
    {
        return QuanDocuments.Number(candidate, "FoundRT");
    }

    // start RT
    internal static unsafe double CFindCandidate_GetStartRT(CFindCandidate* candidate)
    {
        return QuanDocuments.Number(candidate, "StartRT");
    }

    // end RT
    internal static unsafe double CFindCandidate_GetEndRT(CFindCandidate* candidate)
    {
        return QuanDocuments.Number(candidate, "EndRT");
    }

    // area
    internal static unsafe double CFindCandidate_GetArea(CFindCandidate* candidate)
    {
        return QuanDocuments.Number(candidate, "Area");
    }

    // height
    internal static unsafe double CFindCandidate_GetHeight(CFindCandidate* candidate)
    {
        return QuanDocuments.Number(candidate, "Height");
    }
}
