// Stand-in for the missing native engine: the CIonRatioTable natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe int CIonRatioTable_GetAmountCount(CIonRatioTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double CIonRatioTable_GetDateTime(CIonRatioTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CIonRatioTable_GetId(CIonRatioTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CIonRatioTable_GetLogOn(CIonRatioTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CIonRatioTable_GetRawFileName(CIonRatioTable* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double dei(CIonRatioTable* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CIonRatioTable* dej(CIonRatioTable* a0)
    {
        throw new NotImplementedException();
    }

}
