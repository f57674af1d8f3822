// Stand-in for the missing native engine: the CBracket natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe CProcMethod* CBracket_GetProcMethod(CBracket* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe CQuanFile* CBracket_GetQuanFile(CBracket* a0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int CBracket_GetRowCount(CBracket* a0)
    {
        throw new NotImplementedException();
    }

}
