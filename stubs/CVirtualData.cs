// Stand-in for the missing native engine: the CVirtualData natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe runheader* cbj(CVirtualData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRunHeader* cbk(CVirtualData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CGenericDataHeader* cbl(CVirtualData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cbo(CVirtualData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cil(CVirtualData* a0, CVirtualData* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cjj(CVirtualData* a0, double a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cjk(CVirtualData* a0, CInstID* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cjk(CVirtualData* a0, ThermoFisher.Foundation.IO.InstID a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cjn(CVirtualData* a0, CGenericDataHeader* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe byte* CVirtualData_GetStatusLogRecord(CVirtualData* a0, double a1, double* a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe byte* CVirtualData_GetStatusLogRecordAt(CVirtualData* a0, int a1, double* a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CVirtualData_WriteStatusLogRecord(CVirtualData* a0, double a1, byte* a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int getLogRecordCount(CVirtualData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CGenericDataHeader* getStatusLogHeader(CVirtualData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe runheader* getVirtualDataRunheader(CVirtualData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CRunHeader* getVirtualDeviceDescriptor(CVirtualData* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CInstID* getVirtualDeviceID(CVirtualData* a0)
    {
        throw new NotImplementedException();
    }

}
