// Stand-in for the missing native engine: the CReplicateTable natives that the managed code calls.
// A replicate table is a <Replicate Amount DateTime Exclude Id Level LogOn RawFile/> element of a
// calibration file's <CalibrationData> (form in XqnDocuments.cs).
internal partial class Module1
{
    internal static unsafe double CReplicateTable_GetAmount(CReplicateTable* a0)
    {
        return QuanDocuments.Number(a0, "Amount");
    }

    internal static unsafe double CReplicateTable_GetDateTime(CReplicateTable* a0)
    {
        return XqnDocuments.OleDate(QuanDocuments.Element(a0), "DateTime");
    }

    internal static unsafe int CReplicateTable_GetExclude(CReplicateTable* a0)
    {
        return QuanDocuments.Flag(a0, "Exclude");
    }

    internal static unsafe char* CReplicateTable_GetId(CReplicateTable* a0)
    {
        return QuanDocuments.Chars(a0, "Id");
    }

    internal static unsafe char* CReplicateTable_GetLevelName(CReplicateTable* a0)
    {
        return QuanDocuments.Chars(a0, "Level");
    }

    internal static unsafe char* CReplicateTable_GetLogOn(CReplicateTable* a0)
    {
        return QuanDocuments.Chars(a0, "LogOn");
    }

    internal static unsafe char* CReplicateTable_GetRawFileName(CReplicateTable* a0)
    {
        return QuanDocuments.Chars(a0, "RawFile");
    }
}
