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

    internal static unsafe void CGenericDataHeader_Delete(CGenericDataHeader* a0)
    {
        Module1.CGenericDataHeader_Destroy(a0);
        Module1.delete(a0);
    }

    // destructor: frees the fields
    internal static unsafe void CGenericDataHeader_Destroy(CGenericDataHeader* a0)
    {
        Module1.setNumberFields(a0, 0);
    }

    // number of fields: set (new fields have no type and no label; dropped ones are freed) / get
    internal static unsafe void setNumberFields(CGenericDataHeader* a0, int a1)
    {
        int count = Math.Max(a1, 0);
        if (count == a0->Count)
        {
            return;
        }
        CGenericDataItem* old = (CGenericDataItem*)a0->Items;
        CGenericDataItem* items = null;
        if (count > 0)
        {
            items = (CGenericDataItem*)Module1.@new((uint)(count * sizeof(CGenericDataItem)));
            for (int i = 0; i < count; i++)
            {
                if (i < a0->Count)
                {
                    items[i] = old[i];
                }
                else
                {
                    Module1.CGenericDataItem_Construct(items + i);
                }
            }
        }
        for (int i = count; i < a0->Count; i++)
        {
            Module1.CGenericDataItem_Destroy(old + i);
        }
        Module1.delete(old);
        a0->Items = (int)(long)items;
        a0->Count = count;
    }

    internal static unsafe int getNumberFields(CGenericDataHeader* a0)
    {
        return a0->Count;
    }

    // constructor (placement): no fields
    internal static unsafe CGenericDataHeader* CGenericDataHeader_Construct(CGenericDataHeader* a0)
    {
        a0->Count = 0;
        a0->Items = 0;
        return a0;
    }

    // byte offset of field a1 in a record; -1 for an index out of range or after a field of unknown size
    internal static unsafe int CGenericDataHeader_GetFieldOffset(CGenericDataHeader* a0, int a1)
    {
        return a1 < 0 || a1 >= a0->Count ? -1 : Module1.FieldsSize(a0, a1);
    }

    // assignment: a0 becomes a copy of a1 (labels copied)
    internal static unsafe void CGenericDataHeader_Assign(CGenericDataHeader* a0, CGenericDataHeader* a1)
    {
        if (a0 == a1)
        {
            return;
        }
        Module1.setNumberFields(a0, 0);
        Module1.setNumberFields(a0, a1->Count);
        for (int i = 0; i < a1->Count; i++)
        {
            Module1.CGenericDataItem_CopyConstruct(Module1.CGenericDataHeader_GetItem(a0, i), Module1.CGenericDataHeader_GetItem(a1, i));
        }
    }

    // record size: the sum of the field sizes, or -1 if one is unknown
    internal static unsafe int CGenericDataHeader_GetRecordSize(CGenericDataHeader* a0)
    {
        return Module1.FieldsSize(a0, a0->Count);
    }

    // the bytes the first n fields take in a record, or -1 if one of them is of unknown size
    private static unsafe int FieldsSize(CGenericDataHeader* a0, int n)
    {
        int total = 0;
        for (int i = 0; i < n; i++)
        {
            int size = Module1.CGenericDataItem_GetSize(Module1.CGenericDataHeader_GetItem(a0, i));
            if (size < 0)
            {
                return -1;
            }
            total += size;
        }
        return total;
    }

    // field a1, owned by the header; null for an index out of range
    internal static unsafe CGenericDataItem* CGenericDataHeader_GetItem(CGenericDataHeader* a0, int a1)
    {
        return a1 < 0 || a1 >= a0->Count ? null : (CGenericDataItem*)a0->Items + a1;
    }
}
