// Stand-in for the missing native engine: the CBracket natives that the managed code calls.
// A bracket is a <Bracket> element of an XQN file (form in XqnDocuments.cs); its block is a QuanNode
// block. The bracket's rows and components are its quan file, so its quan file is the same block.
internal partial class Module1
{
    // the bracket's method; a bracket without one has an empty method (no reports)
    internal static unsafe CProcMethod* CBracket_GetProcMethod(CBracket* bracket)
    {
        return QuanDocuments.Method(bracket);
    }

    internal static unsafe CQuanFile* CBracket_GetQuanFile(CBracket* bracket)
    {
        return (CQuanFile*)bracket;
    }

    internal static unsafe int CBracket_GetRowCount(CBracket* bracket)
    {
        return QuanDocuments.Count(bracket, "SeqRow");
    }
}
