// Stand-in for the missing native engine: the CInstMethod natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe CInstMethod* CInstMethod_Construct(CInstMethod* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThermoFisher.Foundation.IO.InstMethod.FileIOErrors CInstMethod_Open(CInstMethod* a0, IStorage* a1, int a2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void dfl(CInstMethod* a0)
    {
        throw new NotImplementedException();
    }

}
