// Stand-in for the missing native engine: the CHeader natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe void bva(CHeader* a0, ushort a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ushort bva(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CHeader* CHeader_Construct(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CHeader* CHeader_CopyConstruct(CHeader* a0, CHeader* a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cmv(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cmx(CHeader* a0, ushort a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ushort cmx(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cnb(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int cnc(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cng(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cnh(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cni(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void cnj(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void dfn(CHeader* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void dfo(CHeader* a0, int a1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void dfp(CHeader* a0)
    {
        throw new NotImplementedException();
    }

}
