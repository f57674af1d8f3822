// Stand-in for the missing native engine: the CHitData natives that the managed code calls.
// A library search hit is a <Hit> element of a qual <Peak> (form in QuanDocuments.cs). Its spectrum
// (Peak::CPeak::GetMassSpectrum) is the hit block itself, read as its <Point> elements; its synonyms are
// blocks of its <Synonym> elements; its structure is a block HitDataPtr builds (HitDataPtr.cs).
internal partial class Module1
{
    internal static unsafe int CHitData_GetCASNumber(CHitData* hit)
    {
        return QuanDocuments.Integer(hit, "CASNumber");
    }

    internal static unsafe char* CHitData_GetComment(CHitData* hit)
    {
        return QuanDocuments.Chars(hit, "Comment");
    }

    internal static unsafe char* CHitData_GetFormula(CHitData* hit)
    {
        return QuanDocuments.Chars(hit, "Formula");
    }

    internal static unsafe int CHitData_GetLibraryId(CHitData* hit)
    {
        return QuanDocuments.Integer(hit, "LibraryId");
    }

    internal static unsafe char* CHitData_GetLibraryName(CHitData* hit)
    {
        return QuanDocuments.Chars(hit, "LibraryName");
    }

    internal static unsafe int CHitData_GetMolWeight(CHitData* hit)
    {
        return QuanDocuments.Integer(hit, "MolWeight");
    }

    internal static unsafe char* CHitData_GetName(CHitData* hit)
    {
        return QuanDocuments.Chars(hit, "Name");
    }

    internal static unsafe int CHitData_GetOtherDatabases(CHitData* hit)
    {
        return QuanDocuments.Integer(hit, "OtherDatabases");
    }

    internal static unsafe int CHitData_GetProbability(CHitData* hit)
    {
        return QuanDocuments.Integer(hit, "Probability");
    }

    internal static unsafe int CHitData_GetReverseSimilarity(CHitData* hit)
    {
        return QuanDocuments.Integer(hit, "RSI");
    }

    internal static unsafe int CHitData_GetSimilarity(CHitData* hit)
    {
        return QuanDocuments.Integer(hit, "SI");
    }

    internal static unsafe char* CHitData_GetSpectrumComment(CHitData* hit)
    {
        return QuanDocuments.Chars(hit, "SpectrumComment");
    }
}
