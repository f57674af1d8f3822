// Stand-in for the missing native engine: the CIonRatioTable natives that the managed code calls.
// An ion ratio table is a <TargetIonRatio Amounts DateTime Id LogOn RawFile/> element of a calibration
// file's <CalibrationData> (form in XqnDocuments.cs).
internal partial class Module1
{
    internal static unsafe int CIonRatioTable_GetAmountCount(CIonRatioTable* table)
    {
        return XqnDocuments.Amounts(QuanDocuments.Element(table)).Length;
    }

    internal static unsafe double CIonRatioTable_GetDateTime(CIonRatioTable* table)
    {
        return XqnDocuments.OleDate(QuanDocuments.Element(table), "DateTime");
    }

    internal static unsafe char* CIonRatioTable_GetId(CIonRatioTable* table)
    {
        return QuanDocuments.Chars(table, "Id");
    }

    internal static unsafe char* CIonRatioTable_GetLogOn(CIonRatioTable* table)
    {
        return QuanDocuments.Chars(table, "LogOn");
    }

    internal static unsafe char* CIonRatioTable_GetRawFileName(CIonRatioTable* table)
    {
        return QuanDocuments.Chars(table, "RawFile");
    }

    // amount number (1..5); an amount the table does not list is 0
    internal static unsafe double CIonRatioTable_GetAmount(CIonRatioTable* table, int number)
    {
        double[] amounts = XqnDocuments.Amounts(QuanDocuments.Element(table));
        return number >= 1 && number <= amounts.Length ? amounts[number - 1] : 0.0;
    }
}
