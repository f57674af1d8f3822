// Stand-in for the missing native engine: the CGenericDataItem natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void cba(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cbc(CGenericDataItem* a0, eGenericDataTypes a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.GenericDataTypes cbc(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cbd(CGenericDataItem* a0, uint a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint cbd(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CGenericDataItem_Destroy(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CGenericDataItem_GetLabel(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CGenericDataItem_SetLabel(CGenericDataItem* a0, char* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int ckj(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ckk(CGenericDataItem* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int ckk(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CGenericDataItem* ckl(CGenericDataItem* a0, CGenericDataItem* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CGenericDataItem* ckl(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int getDataPrecision(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe eGenericDataTypes getDataType(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int getFloatDataIsSci(CGenericDataItem* a0)
    {
        throw new NotImplementedException();
    }

}
