// Stand-in for the missing native engine: the CBaseIO natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void abortChanges(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe IPreference* BaseIOToIPreference(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CHeader* bvf(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void bvg(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void bvh(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cht(CBaseIO* a0, uint a1, uint a2, uint a3)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint chu(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int chw(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cnl(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint getLastErrorCode(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int isError(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int isNewFile(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int isWarning(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void saveChanges(CBaseIO* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void setLastErrorCode(CBaseIO* a0, uint a1, uint a2, uint a3)
    {
        throw new NotImplementedException();
    }

}
