// Stand-in for the missing native engine: the .peak.info natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe double _peak_info_GetApexBase(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double _peak_info_GetApexHeight(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double _peak_info_GetApexRT(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double _peak_info_GetArea(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double _peak_info_GetBasePeak(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double _peak_info_GetLeftBase(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int _peak_info_GetLeftEdge(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double _peak_info_GetLeftHeight(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double _peak_info_GetLeftRT(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double _peak_info_GetRightBase(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int _peak_info_GetRightEdge(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double _peak_info_GetRightHeight(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double _peak_info_GetRightRT(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int _peak_info_GetScans(_peak_info* a0)
    {
        throw new NotImplementedException();
    }

}
