// Stand-in for the missing native engine: the CXQNFile natives that the managed code calls.
// An XQN file is the XML document <XqnFile> (form in XqnDocuments.cs); its block is a QuanNode block
// that owns its header and the blocks of its <Bracket> elements.
internal partial class Module1
{
    // closing a block that is not an open XQN file (already closed) is an error
    internal static unsafe void CXQNFile_Close(CXQNFile* xqnFile)
    {
        QuanDocuments.Node(xqnFile);
        QuanDocuments.Close(xqnFile);
    }

    internal static unsafe ThermoFisher.Foundation.IO.XcaliburBracketType CXQNFile_GetBracketType(CXQNFile* xqnFile)
    {
        return QuanDocuments.Choice<ThermoFisher.Foundation.IO.XcaliburBracketType>(xqnFile, "BracketType");
    }

    internal static unsafe CHeader* CXQNFile_GetHeader(CXQNFile* xqnFile)
    {
        return QuanDocuments.Header(xqnFile);
    }

    internal static unsafe CXQNFile* CXQNFile_Open(char* fileName, int readOnly)
    {
        return (CXQNFile*)QuanDocuments.Open(fileName, readOnly, "XqnFile");
    }

    internal static unsafe int CXQNFile_GetBracketCount(CXQNFile* xqnFile)
    {
        return QuanDocuments.Count(xqnFile, "Bracket");
    }

    internal static unsafe CBracket* CXQNFile_GetBracket(CXQNFile* xqnFile, int index)
    {
        return (CBracket*)QuanDocuments.Child(xqnFile, "Bracket", index);
    }
}
