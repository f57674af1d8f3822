// Stand-in for the missing native engine: the CLevel natives that the managed code calls.
// A calibration level is a <Level Name Amount> element of a <ComponentSettings> (QuanDocuments.cs); its
// replicates are QuanNode blocks of its <Replicate> elements.
internal partial class Module1
{
    internal static unsafe double CLevel_GetAmount(CLevel* level)
    {
        return QuanDocuments.Number(level, "Amount");
    }

    internal static unsafe char* CLevel_GetName(CLevel* level)
    {
        return QuanDocuments.Chars(level, "Name");
    }

    internal static unsafe CReplicate* CLevel_GetReplicate(CLevel* level, int index)
    {
        return (CReplicate*)QuanDocuments.Child(level, "Replicate", index);
    }

    internal static unsafe int CLevel_GetReplicateCount(CLevel* level)
    {
        return QuanDocuments.Count(level, "Replicate");
    }
}
