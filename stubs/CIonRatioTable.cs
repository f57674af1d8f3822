// Stand-in for the missing native engine: the CIonRatioTable natives that the managed code calls.
// An ion ratio table is a <TargetIonRatio Amounts DateTime Id LogOn RawFile/> element of a calibration
// file's <CalibrationData> (form in XqnDocuments.cs).
internal partial class Module1
{
    internal static unsafe int CIonRatioTable_GetAmountCount(CIonRatioTable* a0)
    {
        return XqnDocuments.Amounts(QuanDocuments.Element(a0)).Length;
    }

    internal static unsafe double CIonRatioTable_GetDateTime(CIonRatioTable* a0)
    {
        return XqnDocuments.OleDate(QuanDocuments.Element(a0), "DateTime");
    }

    internal static unsafe char* CIonRatioTable_GetId(CIonRatioTable* a0)
    {
        return QuanDocuments.Chars(a0, "Id");
    }

    internal static unsafe char* CIonRatioTable_GetLogOn(CIonRatioTable* a0)
    {
        return QuanDocuments.Chars(a0, "LogOn");
    }

    internal static unsafe char* CIonRatioTable_GetRawFileName(CIonRatioTable* a0)
    {
        return QuanDocuments.Chars(a0, "RawFile");
    }

    // amount a1 (1..5); an amount the table does not list is 0
    internal static unsafe double CIonRatioTable_GetAmount(CIonRatioTable* a0, int a1)
    {
        double[] amounts = XqnDocuments.Amounts(QuanDocuments.Element(a0));
        return a1 >= 1 && a1 <= amounts.Length ? amounts[a1 - 1] : 0.0;
    }
}
