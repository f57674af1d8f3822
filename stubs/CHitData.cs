// Stand-in for the missing native engine: the CHitData natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe int CHitData_GetCASNumber(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CHitData_GetComment(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CHitData_GetFormula(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CHitData_GetLibraryId(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CHitData_GetLibraryName(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CHitData_GetMolWeight(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CHitData_GetName(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CHitData_GetOtherDatabases(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CHitData_GetProbability(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CHitData_GetReverseSimilarity(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CHitData_GetSimilarity(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CHitData_GetSpectrumComment(CHitData* a0)
    {
        throw new NotImplementedException();
    }

}
