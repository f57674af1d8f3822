// Stand-in for the engine's string object ATL.ew: the block is its own zero-terminated UTF-16 buffer
// (see CInstID.cs), so reading its text is the same operation as GetString16 (Misc.cs).
internal partial class Module1
{
    internal static unsafe char* cfl(ATL.ew* a0)
    {
        return Module1.GetString16(a0);
    }
}
