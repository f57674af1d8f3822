// Stand-in for the missing native engine: the CReplicate natives that the managed code calls.
// A replicate is a <Replicate Amount AreaRatio HeightRatio Exclude ResultFile/> element of a calibration
// level of component settings (form in QuanDocuments.cs).
internal partial class Module1
{
    internal static unsafe double CReplicate_GetAmount(CReplicate* replicate)
    {
        return QuanDocuments.Number(replicate, "Amount");
    }

    internal static unsafe double CReplicate_GetAreaRatio(CReplicate* replicate)
    {
        return QuanDocuments.Number(replicate, "AreaRatio");
    }

    internal static unsafe int CReplicate_GetExclude(CReplicate* replicate)
    {
        return QuanDocuments.Flag(replicate, "Exclude");
    }

    internal static unsafe double CReplicate_GetHeightRatio(CReplicate* replicate)
    {
        return QuanDocuments.Number(replicate, "HeightRatio");
    }

    internal static unsafe char* CReplicate_GetResultFileName(CReplicate* replicate)
    {
        return QuanDocuments.Chars(replicate, "ResultFile");
    }
}
