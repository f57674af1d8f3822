// Stand-in for the missing native engine: the _peak_info natives that the managed code calls.
// A sub-peak is a <SubPeak> element of a <Peak> (form in QuanDocuments.cs).
internal partial class Module1
{
    internal static unsafe double _peak_info_GetApexBase(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "ApexBase");
    }

    internal static unsafe double _peak_info_GetApexHeight(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "ApexHeight");
    }

    internal static unsafe double _peak_info_GetApexRT(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "ApexRT");
    }

    internal static unsafe double _peak_info_GetArea(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "Area");
    }

    internal static unsafe double _peak_info_GetBasePeak(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "BasePeak");
    }

    internal static unsafe double _peak_info_GetLeftBase(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "LeftBase");
    }

    internal static unsafe int _peak_info_GetLeftEdge(_peak_info* peakInfo)
    {
        return QuanDocuments.Integer(peakInfo, "LeftEdge");
    }

    internal static unsafe double _peak_info_GetLeftHeight(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "LeftHeight");
    }

    internal static unsafe double _peak_info_GetLeftRT(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "LeftRT");
    }

    internal static unsafe double _peak_info_GetRightBase(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "RightBase");
    }

    internal static unsafe int _peak_info_GetRightEdge(_peak_info* peakInfo)
    {
        return QuanDocuments.Integer(peakInfo, "RightEdge");
    }

    internal static unsafe double _peak_info_GetRightHeight(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "RightHeight");
    }

    internal static unsafe double _peak_info_GetRightRT(_peak_info* peakInfo)
    {
        return QuanDocuments.Number(peakInfo, "RightRT");
    }

    internal static unsafe int _peak_info_GetScans(_peak_info* peakInfo)
    {
        return QuanDocuments.Integer(peakInfo, "Scans");
    }

}
