// Stand-in for the missing native engine: the CHitData natives that the managed code calls.
// A library search hit is a <Hit> element of a qual <Peak> (form in QuanDocuments.cs). Its spectrum
// (Peak::CPeak::GetMassSpectrum) is the hit block itself, read as its <Point> elements; its synonyms are
// blocks of its <Synonym> elements; its structure is a block HitDataPtr builds (HitDataPtr.cs).
internal partial class Module1
{
    internal static unsafe int CHitData_GetCASNumber(CHitData* a0)
    {
        return QuanDocuments.Integer(a0, "CASNumber");
    }

    internal static unsafe char* CHitData_GetComment(CHitData* a0)
    {
        return QuanDocuments.Chars(a0, "Comment");
    }

    internal static unsafe char* CHitData_GetFormula(CHitData* a0)
    {
        return QuanDocuments.Chars(a0, "Formula");
    }

    internal static unsafe int CHitData_GetLibraryId(CHitData* a0)
    {
        return QuanDocuments.Integer(a0, "LibraryId");
    }

    internal static unsafe char* CHitData_GetLibraryName(CHitData* a0)
    {
        return QuanDocuments.Chars(a0, "LibraryName");
    }

    internal static unsafe int CHitData_GetMolWeight(CHitData* a0)
    {
        return QuanDocuments.Integer(a0, "MolWeight");
    }

    internal static unsafe char* CHitData_GetName(CHitData* a0)
    {
        return QuanDocuments.Chars(a0, "Name");
    }

    internal static unsafe int CHitData_GetOtherDatabases(CHitData* a0)
    {
        return QuanDocuments.Integer(a0, "OtherDatabases");
    }

    internal static unsafe int CHitData_GetProbability(CHitData* a0)
    {
        return QuanDocuments.Integer(a0, "Probability");
    }

    internal static unsafe int CHitData_GetReverseSimilarity(CHitData* a0)
    {
        return QuanDocuments.Integer(a0, "RSI");
    }

    internal static unsafe int CHitData_GetSimilarity(CHitData* a0)
    {
        return QuanDocuments.Integer(a0, "SI");
    }

    internal static unsafe char* CHitData_GetSpectrumComment(CHitData* a0)
    {
        return QuanDocuments.Chars(a0, "SpectrumComment");
    }
}
