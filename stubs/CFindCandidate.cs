// Stand-in for the missing native engine: the CFindCandidate natives that the managed code calls.
// A find candidate is a <FindCandidate Area EndRT ForwardFit FoundRT Height Match ReverseFit StartRT/>
// element of a <Peak> (QuanDocuments.cs).
internal partial class Module1
{
    // forward fit
    internal static unsafe double czo(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "ForwardFit");
    }

    // reverse fit
    internal static unsafe double czp(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "ReverseFit");
    }

    // match
    internal static unsafe double czq(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "Match");
    }

    // found RT
    internal static unsafe double czr(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "FoundRT");
    }

    // start RT
    internal static unsafe double czs(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "StartRT");
    }

    // end RT
    internal static unsafe double czt(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "EndRT");
    }

    // area
    internal static unsafe double czu(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "Area");
    }

    // height
    internal static unsafe double czv(CFindCandidate* a0)
    {
        return QuanDocuments.Number(a0, "Height");
    }
}
