// Stand-in for the missing native engine: the CLevel natives that the managed code calls.
// A calibration level is a <Level Name Amount> element of a <ComponentSettings> (QuanDocuments.cs); its
// replicates are QuanNode blocks of its <Replicate> elements.
internal partial class Module1
{
    internal static unsafe double CLevel_GetAmount(CLevel* a0)
    {
        return QuanDocuments.Number(a0, "Amount");
    }

    internal static unsafe char* CLevel_GetName(CLevel* a0)
    {
        return QuanDocuments.Chars(a0, "Name");
    }

    internal static unsafe CReplicate* CLevel_GetReplicate(CLevel* a0, int a1)
    {
        return (CReplicate*)QuanDocuments.Child(a0, "Replicate", a1);
    }

    internal static unsafe int CLevel_GetReplicateCount(CLevel* a0)
    {
        return QuanDocuments.Count(a0, "Replicate");
    }
}
