// Stand-in for the missing native engine: the CBaseIO natives that the managed code calls.
// A CBaseIO is the block of a document object (a CRawfile is one): its first int is an id into
// NativeObjects whose state implements IBaseIOState. The block also serves as the document's
// preference interface (IPreference*), which gives the format version.
using System;

/// <summary>
/// The state every CBaseIO document keeps: format version, status flags and last error code.
/// </summary>
internal interface IBaseIOState
{
    int Version { get; }
    bool IsError { get; }
    bool IsWarning { get; }
    bool IsNewFile { get; }
    uint LastErrorCode { get; set; }
}

internal partial class Module1
{
    internal static unsafe IBaseIOState BaseIO(CBaseIO* p)
    {
        return NativeObjects.Get<IBaseIOState>(p);
    }

    // roll back to the last commit point; a null object has nothing to undo
    internal static unsafe void abortChanges(CBaseIO* a0)
    {
        if (a0 != null)
        {
            Module1.EndChanges(a0, false);
        }
    }

    // commit the changes (or roll them back to the last commit point); a read-only raw file has none
    private static unsafe void EndChanges(CBaseIO* a0, bool commit)
    {
        InstMethodState method = Module1.InstMethodOf(a0);
        if (method != null)
        {
            if (commit)
            {
                Module1.InstMethod_SaveChanges(method);
            }
            else
            {
                Module1.InstMethod_AbortChanges(method);
            }
            return;
        }
        // a raw file (RawWriter.cs): the document as it is becomes the commit point, or goes back to it
        RawDocument raw = NativeObjects.Get<RawDocument>(a0);
        if (raw == null)
        {
            throw NotThisDocument();
        }
        if (raw.Writable)
        {
            if (commit)
            {
                raw.Commit();
            }
            else
            {
                raw.Abort();
            }
        }
    }

    private static ArgumentException NotThisDocument()
    {
        return new ArgumentException("not a document of the stand-in that has this operation", "a0");
    }

    internal static unsafe IPreference* BaseIOToIPreference(CBaseIO* a0)
    {
        return (IPreference*)a0;
    }

    internal static unsafe CHeader* CBaseIO_GetHeader(CBaseIO* a0)
    {
        InstMethodState method = Module1.InstMethodOf(a0);
        if (method != null)
        {
            return Module1.InstMethod_Header(method);
        }
        throw NotThisDocument();
    }

    internal static unsafe int CBaseIO_SaveToDisk(CBaseIO* a0)
    {
        InstMethodState method = Module1.InstMethodOf(a0);
        if (method != null)
        {
            return Module1.InstMethod_SaveToDisk(method);
        }
        throw NotThisDocument();
    }

    internal static unsafe uint getLastErrorCode(CBaseIO* a0)
    {
        return Module1.BaseIO(a0).LastErrorCode;
    }

    internal static unsafe int isError(CBaseIO* a0)
    {
        return Module1.BaseIO(a0).IsError ? 1 : 0;
    }

    internal static unsafe int isNewFile(CBaseIO* a0)
    {
        return Module1.BaseIO(a0).IsNewFile ? 1 : 0;
    }

    internal static unsafe int isWarning(CBaseIO* a0)
    {
        return Module1.BaseIO(a0).IsWarning ? 1 : 0;
    }

    internal static unsafe void saveChanges(CBaseIO* a0)
    {
        Module1.EndChanges(a0, true);
    }

    internal static unsafe void setLastErrorCode(CBaseIO* a0, uint a1, uint a2, uint a3)
    {
        // facility (12 bits), severity (2 bits) and code (16 bits) put together as ErrorCode splits them
        Module1.BaseIO(a0).LastErrorCode = (a2 << 30) | ((a1 & 0xfffu) << 16) | (a3 & 0xffffu);
    }
}
