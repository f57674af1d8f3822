// Stand-in for the missing native engine: the _peak_info natives that the managed code calls.
// A sub-peak is a <SubPeak> element of a <Peak> (form in QuanDocuments.cs).
internal partial class Module1
{
    internal static unsafe double _peak_info_GetApexBase(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "ApexBase");
    }

    internal static unsafe double _peak_info_GetApexHeight(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "ApexHeight");
    }

    internal static unsafe double _peak_info_GetApexRT(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "ApexRT");
    }

    internal static unsafe double _peak_info_GetArea(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "Area");
    }

    internal static unsafe double _peak_info_GetBasePeak(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "BasePeak");
    }

    internal static unsafe double _peak_info_GetLeftBase(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "LeftBase");
    }

    internal static unsafe int _peak_info_GetLeftEdge(_peak_info* a0)
    {
        return QuanDocuments.Integer(a0, "LeftEdge");
    }

    internal static unsafe double _peak_info_GetLeftHeight(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "LeftHeight");
    }

    internal static unsafe double _peak_info_GetLeftRT(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "LeftRT");
    }

    internal static unsafe double _peak_info_GetRightBase(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "RightBase");
    }

    internal static unsafe int _peak_info_GetRightEdge(_peak_info* a0)
    {
        return QuanDocuments.Integer(a0, "RightEdge");
    }

    internal static unsafe double _peak_info_GetRightHeight(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "RightHeight");
    }

    internal static unsafe double _peak_info_GetRightRT(_peak_info* a0)
    {
        return QuanDocuments.Number(a0, "RightRT");
    }

    internal static unsafe int _peak_info_GetScans(_peak_info* a0)
    {
        return QuanDocuments.Integer(a0, "Scans");
    }

}
