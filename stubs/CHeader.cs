// Stand-in for the missing native engine: the CHeader natives (the file header of every document:
// file id, format revision, file type, edit/calibration counts, who created and changed it, and when).
// The header lives wholly in its native block (layout below, the stand-in's own: src/ reads no offset),
// so a copy of the block is a copy of the header.
//
// XML form of a header (CHeader_ToXml / CHeader_FromXml; used by every document that stores one):
//   <Header ID="41217" Revision="66" FileType="1" TimesEdited="0" TimesCalibrated="0"
//           Signature="Daltelix" CreatedBy="user" Created="2026-01-31T12:00:00.0000000Z"
//           ChangedBy="user" Changed="2026-01-31T12:00:00.0000000Z" />
// Every attribute is optional (a missing one keeps the fresh header's value); numbers are invariant
// culture, times are UTC round-trip ("o") strings. The element name is not checked.
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public partial struct CHeader
{
    internal int fileId;
    internal ushort revision;
    internal ushort fileType;
    internal int timesEdited;
    internal int timesCalibrated;
    internal long createdTicks;
    internal long changedTicks;
    internal unsafe fixed char signature[16];
    internal unsafe fixed char createdBy[64];
    internal unsafe fixed char changedBy[64];
}

internal partial class Module1
{
    internal const int HeaderFileId = 41217;
    internal const ushort HeaderCurrentRevision = 66;
    internal const string HeaderSignature = "Daltelix";

    private static unsafe void HeaderPut(char* field, int capacity, string value)
    {
        value = value ?? string.Empty;
        int n = Math.Min(value.Length, capacity - 1);
        for (int i = 0; i < n; i++)
        {
            field[i] = value[i];
        }
        for (int i = n; i < capacity; i++)
        {
            field[i] = '\0';
        }
    }

    private static unsafe string HeaderGet(char* field, int capacity)
    {
        int n = 0;
        while (n < capacity && field[n] != '\0')
        {
            n++;
        }
        return new string(field, 0, n);
    }

    private static string HeaderUser()
    {
        return Environment.UserName ?? string.Empty;
    }

    /// <summary>CHeader::CHeader(): a fresh header of the current format.</summary>
    internal static unsafe CHeader* CHeader_Construct(CHeader* header)
    {
        *header = default(CHeader);
        header->fileId = HeaderFileId;
        header->revision = HeaderCurrentRevision;
        HeaderPut(header->signature, 16, HeaderSignature);
        return header;
    }

    /// <summary>CHeader::CHeader(const CHeader&amp;).</summary>
    internal static unsafe CHeader* CHeader_CopyConstruct(CHeader* header, CHeader* source)
    {
        *header = *source;
        return header;
    }

    /// <summary>~CHeader: nothing is held outside the block.</summary>
    internal static unsafe void CHeader_Destroy(CHeader* header)
    {
    }

    /// <summary>File id.</summary>
    internal static unsafe int CHeader_GetFileId(CHeader* header)
    {
        return header->fileId;
    }

    /// <summary>Set the format revision.</summary>
    internal static unsafe void CHeader_SetRevision(CHeader* header, ushort revision)
    {
        header->revision = revision;
    }

    /// <summary>Format revision.</summary>
    internal static unsafe ushort CHeader_GetRevision(CHeader* header)
    {
        return header->revision;
    }

    /// <summary>Set the file type.</summary>
    internal static unsafe void CHeader_SetFileType(CHeader* header, ushort fileType)
    {
        header->fileType = fileType;
    }

    /// <summary>File type.</summary>
    internal static unsafe ushort CHeader_GetFileType(CHeader* header)
    {
        return header->fileType;
    }

    /// <summary>Times edited.</summary>
    internal static unsafe int CHeader_GetTimesEdited(CHeader* header)
    {
        return header->timesEdited;
    }

    /// <summary>Times calibrated.</summary>
    internal static unsafe int CHeader_GetTimesCalibrated(CHeader* header)
    {
        return header->timesCalibrated;
    }

    /// <summary>Times edited + 1.</summary>
    internal static unsafe void CHeader_IncrementTimesEdited(CHeader* header)
    {
        header->timesEdited++;
    }

    /// <summary>Times calibrated + 1.</summary>
    internal static unsafe void CHeader_IncrementTimesCalibrated(CHeader* header)
    {
        header->timesCalibrated++;
    }

    /// <summary>Times edited = 0.</summary>
    internal static unsafe void CHeader_ResetTimesEdited(CHeader* header)
    {
        header->timesEdited = 0;
    }

    /// <summary>Times calibrated = 0.</summary>
    internal static unsafe void CHeader_ResetTimesCalibrated(CHeader* header)
    {
        header->timesCalibrated = 0;
    }

    /// <summary>UpdateHeader: the current user changed the file now; updateAll also restamps the file id,
    /// revision and signature of the current format.</summary>
    internal static unsafe void CHeader_UpdateHeader(CHeader* header, int updateAll)
    {
        if (updateAll != 0)
        {
            header->fileId = HeaderFileId;
            header->revision = HeaderCurrentRevision;
            HeaderPut(header->signature, 16, HeaderSignature);
        }
        header->changedTicks = DateTime.UtcNow.Ticks;
        HeaderPut(header->changedBy, 64, HeaderUser());
    }

    /// <summary>OnCreate: the current user created (and so last changed) the file now.</summary>
    internal static unsafe void CHeader_OnCreate(CHeader* header)
    {
        long now = DateTime.UtcNow.Ticks;
        string user = HeaderUser();
        header->createdTicks = now;
        header->changedTicks = now;
        HeaderPut(header->createdBy, 64, user);
        HeaderPut(header->changedBy, 64, user);
    }

    /// <summary>A new native header (operator new) from its XML element (form at the top of this file);
    /// a null element gives a fresh header. Free it with CHeader_Destroy + delete. A value that does not parse
    /// throws FormatException or OverflowException.</summary>
    internal static unsafe CHeader* CHeader_FromXml(XElement e)
    {
        CHeader* h = Module1.CHeader_Construct((CHeader*)Module1.@new((uint)sizeof(CHeader)));
        if (e == null)
        {
            return h;
        }
        try
        {
            Module1.CHeader_ReadXml(h, e);
        }
        catch
        {
            Module1.delete(h);
            throw;
        }
        return h;
    }

    private static unsafe void CHeader_ReadXml(CHeader* h, XElement e)
    {
        string s;
        if ((s = (string)e.Attribute("ID")) != null)
        {
            h->fileId = int.Parse(s, CultureInfo.InvariantCulture);
        }
        if ((s = (string)e.Attribute("Revision")) != null)
        {
            h->revision = ushort.Parse(s, CultureInfo.InvariantCulture);
        }
        if ((s = (string)e.Attribute("FileType")) != null)
        {
            h->fileType = ushort.Parse(s, CultureInfo.InvariantCulture);
        }
        if ((s = (string)e.Attribute("TimesEdited")) != null)
        {
            h->timesEdited = int.Parse(s, CultureInfo.InvariantCulture);
        }
        if ((s = (string)e.Attribute("TimesCalibrated")) != null)
        {
            h->timesCalibrated = int.Parse(s, CultureInfo.InvariantCulture);
        }
        if ((s = (string)e.Attribute("Signature")) != null)
        {
            HeaderPut(h->signature, 16, s);
        }
        if ((s = (string)e.Attribute("CreatedBy")) != null)
        {
            HeaderPut(h->createdBy, 64, s);
        }
        if ((s = (string)e.Attribute("ChangedBy")) != null)
        {
            HeaderPut(h->changedBy, 64, s);
        }
        if ((s = (string)e.Attribute("Created")) != null)
        {
            h->createdTicks = HeaderParseTime(s);
        }
        if ((s = (string)e.Attribute("Changed")) != null)
        {
            h->changedTicks = HeaderParseTime(s);
        }
    }

    /// <summary>The header as an XML element (form at the top of this file).</summary>
    internal static unsafe XElement CHeader_ToXml(CHeader* h)
    {
        return new XElement("Header",
            new XAttribute("ID", h->fileId.ToString(CultureInfo.InvariantCulture)),
            new XAttribute("Revision", h->revision.ToString(CultureInfo.InvariantCulture)),
            new XAttribute("FileType", h->fileType.ToString(CultureInfo.InvariantCulture)),
            new XAttribute("TimesEdited", h->timesEdited.ToString(CultureInfo.InvariantCulture)),
            new XAttribute("TimesCalibrated", h->timesCalibrated.ToString(CultureInfo.InvariantCulture)),
            new XAttribute("Signature", HeaderGet(h->signature, 16)),
            new XAttribute("CreatedBy", HeaderGet(h->createdBy, 64)),
            new XAttribute("Created", new DateTime(h->createdTicks, DateTimeKind.Utc).ToString("o", CultureInfo.InvariantCulture)),
            new XAttribute("ChangedBy", HeaderGet(h->changedBy, 64)),
            new XAttribute("Changed", new DateTime(h->changedTicks, DateTimeKind.Utc).ToString("o", CultureInfo.InvariantCulture)));
    }

    private static long HeaderParseTime(string s)
    {
        return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal).Ticks;
    }
}
