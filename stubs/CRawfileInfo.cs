// Stand-in for the missing native engine: the CRawfileInfo natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void byz(CRawfileInfo* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int byz(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void bza(CRawfileInfo* a0, long a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe long bza(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void bzb(CRawfileInfo* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int bzb(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void chy(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int chz(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cia(CRawfileInfo* a0, void* a1, uint a2, int a3, ushort a4)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cib(CRawfileInfo* a0, void* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cic(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cid(CRawfileInfo* a0, VirtualDeviceType a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cie(CRawfileInfo* a0, ThermoFisher.Foundation.IO.VIRTUALCONTROLLERINFO a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cif(CRawfileInfo* a0, int a1, ThermoFisher.Foundation.IO.VIRTUALCONTROLLERINFO a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cig(CRawfileInfo* a0, char* a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cih(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cii(CRawfileInfo* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cii(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRawfileInfo* cij(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cik(CRawfileInfo* a0, CRawfileInfo* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CRawfileInfo_Destroy(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* CRawfileInfo_GetUserLabel(CRawfileInfo* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int* GetInstRecordAt(CRawfileInfo* a0, int a1)
    {
        throw new NotImplementedException();
    }

}
