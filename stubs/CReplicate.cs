// Stand-in for the missing native engine: the CReplicate natives that the managed code calls.
// A replicate is a <Replicate Amount AreaRatio HeightRatio Exclude ResultFile/> element of a calibration
// level of component settings (form in QuanDocuments.cs).
internal partial class Module1
{
    internal static unsafe double CReplicate_GetAmount(CReplicate* a0)
    {
        return QuanDocuments.Number(a0, "Amount");
    }

    internal static unsafe double CReplicate_GetAreaRatio(CReplicate* a0)
    {
        return QuanDocuments.Number(a0, "AreaRatio");
    }

    internal static unsafe int CReplicate_GetExclude(CReplicate* a0)
    {
        return QuanDocuments.Flag(a0, "Exclude");
    }

    internal static unsafe double CReplicate_GetHeightRatio(CReplicate* a0)
    {
        return QuanDocuments.Number(a0, "HeightRatio");
    }

    internal static unsafe char* CReplicate_GetResultFileName(CReplicate* a0)
    {
        return QuanDocuments.Chars(a0, "ResultFile");
    }
}
