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
    internal static unsafe IBaseIOState BaseIO(CBaseIO* document)
    {
        return NativeObjects.Get<IBaseIOState>(document);
    }

    // roll back to the last commit point; a null object has nothing to undo
    internal static unsafe void abortChanges(CBaseIO* document)
    {
        if (document != null)
        {
            Module1.EndChanges(document, false);
        }
    }

    // commit the changes (or roll them back to the last commit point); a read-only raw file has none
    private static unsafe void EndChanges(CBaseIO* document, bool commit)
    {
        InstMethodState method = Module1.InstMethodOf(document);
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
        RawDocument raw = NativeObjects.Get<RawDocument>(document);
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
        return new ArgumentException("not a document of the stand-in that has this operation", "document");
    }

    internal static unsafe IPreference* BaseIOToIPreference(CBaseIO* document)
    {
        return (IPreference*)document;
    }

    internal static unsafe CHeader* CBaseIO_GetHeader(CBaseIO* document)
    {
        InstMethodState method = Module1.InstMethodOf(document);
        if (method != null)
        {
            return Module1.InstMethod_Header(method);
        }
        throw NotThisDocument();
    }

    internal static unsafe int CBaseIO_SaveToDisk(CBaseIO* document)
    {
        InstMethodState method = Module1.InstMethodOf(document);
        if (method != null)
        {
            return Module1.InstMethod_SaveToDisk(method);
        }
        throw NotThisDocument();
    }

    internal static unsafe uint getLastErrorCode(CBaseIO* document)
    {
        return Module1.BaseIO(document).LastErrorCode;
    }

    internal static unsafe int isError(CBaseIO* document)
    {
        return Module1.BaseIO(document).IsError ? 1 : 0;
    }

    internal static unsafe int isNewFile(CBaseIO* document)
    {
        return Module1.BaseIO(document).IsNewFile ? 1 : 0;
    }

    internal static unsafe int isWarning(CBaseIO* document)
    {
        return Module1.BaseIO(document).IsWarning ? 1 : 0;
    }

    internal static unsafe void saveChanges(CBaseIO* document)
    {
        Module1.EndChanges(document, true);
    }

    internal static unsafe void setLastErrorCode(CBaseIO* document, uint facility, uint severity, uint code)
    {
        // facility (12 bits), severity (2 bits) and code (16 bits) put together as ErrorCode splits them
        Module1.BaseIO(document).LastErrorCode = (severity << 30) | ((facility & 0xfffu) << 16) | (code & 0xffffu);
    }
}
