// Stand-in for the missing native engine: the CRawfile natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void bvg(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cey(CRawfile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CVirtualMS* cgr(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cgs(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int chi(CRawfile* a0, double a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe byte* chj(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int copyInstrumentMethod(CRawfile* a0, CRawfile* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CVirtualData* CRawfile_AddVirtualDevice(CRawfile* a0, VirtualDeviceType a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CRawfile_Destroy(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CVirtualMS* CRawfile_GetVirtualMS(CRawfile* a0, VirtualDeviceType a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CRawfile_SetCurrentDevice(CRawfile* a0, CVirtualData* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void deleteRawfile(CRawfile* a0, uint a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int deviceIndex(CRawfile* a0, VirtualDeviceType a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CASInfo* getAutoSamplerInfo(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRawfileInfo* getFileInfo(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CMethodContainer* getMethodContainer(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int getNextScanIndex(CRawfile* a0, int a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int getPacketType(CRawfile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe runheader* getRunheader(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRawScan* getScan(CRawfile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CSeqRow* getSequenceRow(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double getStartTimeOfScanPosition(CRawfile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CVirtualData* getVirtualData(CRawfile* a0, VirtualDeviceType a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CVirtualData* getVirtualDeviceInfo(CRawfile* a0, VirtualDeviceType a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CVirtualMS* getVirtualMS(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int isMsFile(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int remapFileView(CRawfile* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int saveRawFile(CRawfile* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int scanNumberFromRT(CRawfile* a0, double a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int selectedInstrument(CRawfile* a0, int a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRawfile* CRawfile_Open(char* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRawfile_FindVirtualDevice(void* a0, VirtualDeviceType a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CRawfile_GetVirtualDevice(void* a0, VirtualDeviceType a1, int a2)
    {
        throw new NotImplementedException();
    }
}
