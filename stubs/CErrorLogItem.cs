// Stand-in for the missing native engine: the CErrorLogItem natives that the managed code calls.
internal partial class Module1
{
    internal static unsafe void CErrorLogItem_Destroy(CErrorLogItem* item)
    {
        NativeObjects.Detach(item);
    }

}
