// Stand-in for the missing native engine: the Misc natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe string azw(double a0, int a1, int a2, StringUtilities.StringFormat.FormatFlags a3, bool a4)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int bzf(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int bzi(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CVirtualMS* cgq(int a0, VirtualDeviceType a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRunHeader* CRunHeader_Create()
    {
        throw new NotImplementedException();
    }

    internal static unsafe double expectedRunTime(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CMethodStg* getInstrumentMethod(CMethodContainer* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int getNumInstRecords(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int getNumInstRecordsOfType(CRawfileInfo* a0, VirtualDeviceType a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int getNumScanEvents(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe runheader* GetRunHeader(CVirtualData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe runheader* getRunheaderFromDescriptor(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe char* GetString16(ATL.ew* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int IsCentroidScan(int a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int isInAcquisition(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int isInstrumentMethodEmbedded(CRawfileInfo* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int massPrecision(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe double massResolution(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int numberOfStatusLogRecords(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int numErrorLogRecords(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int numTrailerRecords(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int numTuneRecords(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int versionNumber(IPreference* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.InstrumentType virtualDeviceType(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int virtualDeviceTypeIndex(CRunHeader* a0)
    {
        throw new NotImplementedException();
    }

}
