// Stand-in for the missing native engine: CGenericDataItem, one field of a generic data header (the
// layout of a status-log, trailer-extra or tune record). The managed code allocates it as 40 bytes and
// only reaches it through the natives below, so the block is laid out plainly:
//   +0 data type (eGenericDataTypes)   +4 length or precision   +8 scientific flag (0/1)
//   +12 label: a zero-terminated UTF-16 buffer in the native heap that the item owns (0 = "")
// A field's size in a record (CGenericDataItem_GetSize): none 0; char, uchar and the three boolean
// kinds 1; short and ushort 2; int, uint and float 4; double 8; an 8-bit string its length in bytes; a
// wide string twice its length (the length counts characters, the terminating zero included); an
// unknown type -1.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 40)]
public partial struct CGenericDataItem
{
    [FieldOffset(0)]
    internal int DataType;

    [FieldOffset(4)]
    internal uint Precision;

    [FieldOffset(8)]
    internal int Scientific;

    [FieldOffset(12)]
    internal int Label;
}

internal partial class Module1
{
    /// <summary>
    /// The bytes that a field of the type and length or precision takes in a record, or -1.
    /// </summary>
    internal static int GenericItemSize(int dataType, uint precision)
    {
        switch ((eGenericDataTypes)dataType)
        {
            case eGenericDataTypes.NODATATYPE:
                return 0;
            case eGenericDataTypes.CHARTYPE:
            case eGenericDataTypes.ASCIICHARTYPE:
            case eGenericDataTypes.BOOLEANTRUEFALSE:
            case eGenericDataTypes.BOOLEANYESNO:
            case eGenericDataTypes.BOOLEANONOFF:
                return 1;
            case eGenericDataTypes.SHORTTYPE:
            case eGenericDataTypes.USHORTTYPE:
                return 2;
            case eGenericDataTypes.INTTYPE:
            case eGenericDataTypes.UINTTYPE:
            case eGenericDataTypes.FLOATTYPE:
                return 4;
            case eGenericDataTypes.DOUBLETYPE:
                return 8;
            case eGenericDataTypes.ASCIIZTYPE:
                return precision > int.MaxValue ? -1 : (int)precision;
            case eGenericDataTypes.STRINGTYPE:
                return precision > int.MaxValue / 2 ? -1 : (int)precision * 2;
        }
        return -1;
    }

    private static unsafe void SetItemLabel(CGenericDataItem* item, string label)
    {
        Module1.CGenericDataItem_Destroy(item);
        if (!string.IsNullOrEmpty(label))
        {
            char* buffer = (char*)Module1.@new((uint)(label.Length + 1) * 2u);
            for (int i = 0; i < label.Length; i++)
            {
                buffer[i] = label[i];
            }
            item->Label = (int)(long)buffer;
        }
    }

    /// <summary>
    /// The item's label as a managed string.
    /// </summary>
    internal static unsafe string ItemLabel(CGenericDataItem* item)
    {
        return item->Label == 0 ? string.Empty : new string((char*)item->Label);
    }

    // destructor: frees the label
    internal static unsafe void CGenericDataItem_Destroy(CGenericDataItem* item)
    {
        Module1.delete((void*)item->Label);
        item->Label = 0;
    }

    // data type: set / get
    internal static unsafe void CGenericDataItem_SetDataType(CGenericDataItem* item, eGenericDataTypes dataType)
    {
        item->DataType = (int)dataType;
    }

    internal static unsafe ThermoFisher.Foundation.IO.GenericDataTypes CGenericDataItem_GetDataType(CGenericDataItem* item)
    {
        return (ThermoFisher.Foundation.IO.GenericDataTypes)item->DataType;
    }

    // length (strings) or precision (float, double): set / get
    internal static unsafe void CGenericDataItem_SetPrecision(CGenericDataItem* item, uint precision)
    {
        item->Precision = precision;
    }

    internal static unsafe uint CGenericDataItem_GetPrecision(CGenericDataItem* item)
    {
        return item->Precision;
    }

    internal static unsafe char* CGenericDataItem_GetLabel(CGenericDataItem* item)
    {
        // the item's own buffer (valid until the label changes or the item is destroyed)
        return item->Label == 0 ? NativeObjects.Chars(string.Empty) : (char*)item->Label;
    }

    internal static unsafe void CGenericDataItem_SetLabel(CGenericDataItem* item, char* label)
    {
        Module1.SetItemLabel(item, NativeObjects.Text(label));
    }

    // bytes the field takes in a record
    internal static unsafe int CGenericDataItem_GetSize(CGenericDataItem* item)
    {
        return Module1.GenericItemSize(item->DataType, item->Precision);
    }

    // scientific-notation flag: set / get
    internal static unsafe void setFloatDataIsSci(CGenericDataItem* item, int scientific)
    {
        item->Scientific = scientific != 0 ? 1 : 0;
    }

    internal static unsafe int getFloatDataIsSci(CGenericDataItem* item)
    {
        return item->Scientific;
    }

    // copy constructor (placement): the label is copied
    internal static unsafe CGenericDataItem* CGenericDataItem_CopyConstruct(CGenericDataItem* item, CGenericDataItem* source)
    {
        item->DataType = source->DataType;
        item->Precision = source->Precision;
        item->Scientific = source->Scientific;
        item->Label = 0;
        Module1.SetItemLabel(item, Module1.ItemLabel(source));
        return item;
    }

    // constructor (placement): no type, no label
    internal static unsafe CGenericDataItem* CGenericDataItem_Construct(CGenericDataItem* item)
    {
        item->DataType = (int)eGenericDataTypes.NODATATYPE;
        item->Precision = 0;
        item->Scientific = 0;
        item->Label = 0;
        return item;
    }

    internal static unsafe int getDataPrecision(CGenericDataItem* item)
    {
        return (int)Module1.CGenericDataItem_GetPrecision(item);
    }

    internal static unsafe eGenericDataTypes getDataType(CGenericDataItem* item)
    {
        return (eGenericDataTypes)item->DataType;
    }
}
