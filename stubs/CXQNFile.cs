// Stand-in for the missing native engine: the CXQNFile natives that the managed code calls.
// An XQN file is the XML document <XqnFile> (form in XqnDocuments.cs); its block is a QuanNode block
// that owns its header and the blocks of its <Bracket> elements.
internal partial class Module1
{
    // closing a block that is not an open XQN file (already closed) is an error
    internal static unsafe void CXQNFile_Close(CXQNFile* a0)
    {
        QuanDocuments.Node(a0);
        QuanDocuments.Close(a0);
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburBracketType CXQNFile_GetBracketType(CXQNFile* a0)
    {
        return QuanDocuments.Choice<ThermoFisher.Foundation.IO.XcaliburBracketType>(a0, "BracketType");
    }

    internal static unsafe CHeader* CXQNFile_GetHeader(CXQNFile* a0)
    {
        return QuanDocuments.Header(a0);
    }

    internal static unsafe CXQNFile* CXQNFile_Open(char* a0, int a1)
    {
        return (CXQNFile*)QuanDocuments.Open(a0, a1, "XqnFile");
    }

    internal static unsafe int CXQNFile_GetBracketCount(CXQNFile* a0)
    {
        return QuanDocuments.Count(a0, "Bracket");
    }

    internal static unsafe CBracket* CXQNFile_GetBracket(CXQNFile* a0, int a1)
    {
        return (CBracket*)QuanDocuments.Child(a0, "Bracket", a1);
    }
}
