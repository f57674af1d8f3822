// Stand-in for the missing native engine: the CReplicateTable natives that the managed code calls.
// A replicate table is a <Replicate Amount DateTime Exclude Id Level LogOn RawFile/> element of a
// calibration file's <CalibrationData> (form in XqnDocuments.cs).
internal partial class Module1
{
    internal static unsafe double CReplicateTable_GetAmount(CReplicateTable* replicate)
    {
        return QuanDocuments.Number(replicate, "Amount");
    }

    internal static unsafe double CReplicateTable_GetDateTime(CReplicateTable* replicate)
    {
        return XqnDocuments.OleDate(QuanDocuments.Element(replicate), "DateTime");
    }

    internal static unsafe int CReplicateTable_GetExclude(CReplicateTable* replicate)
    {
        return QuanDocuments.Flag(replicate, "Exclude");
    }

    internal static unsafe char* CReplicateTable_GetId(CReplicateTable* replicate)
    {
        return QuanDocuments.Chars(replicate, "Id");
    }

    internal static unsafe char* CReplicateTable_GetLevelName(CReplicateTable* replicate)
    {
        return QuanDocuments.Chars(replicate, "Level");
    }

    internal static unsafe char* CReplicateTable_GetLogOn(CReplicateTable* replicate)
    {
        return QuanDocuments.Chars(replicate, "LogOn");
    }

    internal static unsafe char* CReplicateTable_GetRawFileName(CReplicateTable* replicate)
    {
        return QuanDocuments.Chars(replicate, "RawFile");
    }
}
