// Stand-in for the missing native engine: the tagVARIANT natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
internal partial class Module1
{
    internal static unsafe int VariantCopy(tagVARIANT* a0, tagVARIANT* a1)
    {
        throw new NotImplementedException();
    }

}
