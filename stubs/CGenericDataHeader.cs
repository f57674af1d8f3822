// Stand-in for the missing native engine: CGenericDataHeader, the layout of a generic data record (a
// status-log, trailer-extra or tune record): an ordered list of fields (CGenericDataItem.cs). A record
// holds the fields' values packed one after the other in field order, with no padding, so field i
// starts at the sum of the sizes of the fields before it (CGenericDataHeader_GetFieldOffset) and the
// record size is the sum of all (CGenericDataHeader_GetRecordSize). The managed code allocates a
// header as 76 bytes and only reaches it through the natives, so the block is laid out plainly:
//   +0 number of fields   +4 the fields: an array of 40-byte CGenericDataItem in the native heap (0 = none)
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 76)]
public partial struct CGenericDataHeader
{
    [FieldOffset(0)]
    internal int Count;

    [FieldOffset(4)]
    internal int Items;
}

internal partial class Module1
{
    /// <summary>
    /// A new, empty header in the native heap (free it with CGenericDataHeader_Delete).
    /// </summary>
    internal static unsafe CGenericDataHeader* CGenericDataHeader_New()
    {
        return Module1.CGenericDataHeader_Construct((CGenericDataHeader*)Module1.@new((uint)sizeof(CGenericDataHeader)));
    }

    internal static unsafe void CGenericDataHeader_Delete(CGenericDataHeader* header)
    {
        Module1.CGenericDataHeader_Destroy(header);
        Module1.delete(header);
    }

    // destructor: frees the fields
    internal static unsafe void CGenericDataHeader_Destroy(CGenericDataHeader* header)
    {
        Module1.setNumberFields(header, 0);
    }

    // number of fields: set (new fields have no type and no label; dropped ones are freed) / get
    internal static unsafe void setNumberFields(CGenericDataHeader* header, int fieldCount)
    {
        int count = Math.Max(fieldCount, 0);
        if (count == header->Count)
        {
            return;
        }
        CGenericDataItem* old = (CGenericDataItem*)header->Items;
        CGenericDataItem* items = null;
        if (count > 0)
        {
            items = (CGenericDataItem*)Module1.@new((uint)(count * sizeof(CGenericDataItem)));
            for (int i = 0; i < count; i++)
            {
                if (i < header->Count)
                {
                    items[i] = old[i];
                }
                else
                {
                    Module1.CGenericDataItem_Construct(items + i);
                }
            }
        }
        for (int i = count; i < header->Count; i++)
        {
            Module1.CGenericDataItem_Destroy(old + i);
        }
        Module1.delete(old);
        header->Items = (int)(long)items;
        header->Count = count;
    }

    internal static unsafe int getNumberFields(CGenericDataHeader* header)
    {
        return header->Count;
    }

    // constructor (placement): no fields
    internal static unsafe CGenericDataHeader* CGenericDataHeader_Construct(CGenericDataHeader* header)
    {
        header->Count = 0;
        header->Items = 0;
        return header;
    }

    // byte offset of field index in a record; -1 for an index out of range or after a field of unknown size
    internal static unsafe int CGenericDataHeader_GetFieldOffset(CGenericDataHeader* header, int index)
    {
        return index < 0 || index >= header->Count ? -1 : Module1.FieldsSize(header, index);
    }

    // assignment: header becomes a copy of source (labels copied)
    internal static unsafe void CGenericDataHeader_Assign(CGenericDataHeader* header, CGenericDataHeader* source)
    {
        if (header == source)
        {
            return;
        }
        Module1.setNumberFields(header, 0);
        Module1.setNumberFields(header, source->Count);
        for (int i = 0; i < source->Count; i++)
        {
            Module1.CGenericDataItem_CopyConstruct(Module1.CGenericDataHeader_GetItem(header, i), Module1.CGenericDataHeader_GetItem(source, i));
        }
    }

    // record size: the sum of the field sizes, or -1 if one is unknown
    internal static unsafe int CGenericDataHeader_GetRecordSize(CGenericDataHeader* header)
    {
        return Module1.FieldsSize(header, header->Count);
    }

    // the bytes the first n fields take in a record, or -1 if one of them is of unknown size
    private static unsafe int FieldsSize(CGenericDataHeader* header, int n)
    {
        int total = 0;
        for (int i = 0; i < n; i++)
        {
            int size = Module1.CGenericDataItem_GetSize(Module1.CGenericDataHeader_GetItem(header, i));
            if (size < 0)
            {
                return -1;
            }
            total += size;
        }
        return total;
    }

    // field index, owned by the header; null for an index out of range
    internal static unsafe CGenericDataItem* CGenericDataHeader_GetItem(CGenericDataHeader* header, int index)
    {
        return index < 0 || index >= header->Count ? null : (CGenericDataItem*)header->Items + index;
    }
}
