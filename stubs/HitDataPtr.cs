// Stand-in for the missing native engine: the HitDataPtr natives that the managed code calls, and the
// layout of the 2-D structure block of a library hit that the managed code reads by offset:
//   int Xl[254] @0, int Yl[254] @1016, int nLinePts @2032, int nPts @2036, sbyte bond[254] @2040,
//   int XC[254] @2296, int YC[254] @3312, int nCircles @4328, int XS[254] @4332, int YS[254] @5348,
//   int nStrings @6364, sbyte strPoint[254] @6372, StructureString str[254] @6626 (16 bytes each).
// The block is filled from the hit's <Structure Points> element (<Line X Y Bond/>, <Circle X Y/>,
// <Label X Y Point Text/>, form in QuanDocuments.cs); a hit without one gives a zeroed block. The
// handle GetStructure returns is the block's address; the hit owns the block.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

/// <summary>
/// One label text of a structure: ASCII, zero-terminated inside its 16 bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public partial struct StructureString
{
}

public partial struct HitDataPtr
{
    private const int MaxItems = 254;
    private const int StringsOffset = 6626;

    public static unsafe int GetStructure(CHitData* hitData)
    {
        QuanNode hit = QuanDocuments.Node(hitData);
        return (int)hit.Owned("Structure", () => (IntPtr)BuildStructure(hit.Element.Element("Structure")),
            block => Module1.delete((void*)block));
    }

    public static unsafe sbyte* GetStructurePointer(int handle)
    {
        return (sbyte*)handle;
    }

    private static List<XElement> Items(XElement structure, string name)
    {
        List<XElement> items = new List<XElement>(structure == null ? new XElement[0] : structure.Elements(name));
        if (items.Count > MaxItems)
        {
            throw new FormatException("a structure holds at most 254 " + name + " elements");
        }
        return items;
    }

    private static unsafe byte* BuildStructure(XElement structure)
    {
        byte* p = (byte*)Module1.@new((uint)(StringsOffset + MaxItems * sizeof(StructureString)));
        List<XElement> lines = Items(structure, "Line");
        for (int i = 0; i < lines.Count; i++)
        {
            ((int*)p)[i] = QuanDocuments.Integer(lines[i], "X");
            ((int*)(p + 1016))[i] = QuanDocuments.Integer(lines[i], "Y");
            ((sbyte*)(p + 2040))[i] = checked((sbyte)QuanDocuments.Integer(lines[i], "Bond"));
        }
        *(int*)(p + 2032) = lines.Count;
        *(int*)(p + 2036) = structure == null ? 0 : QuanDocuments.Integer(structure, "Points");
        List<XElement> circles = Items(structure, "Circle");
        for (int i = 0; i < circles.Count; i++)
        {
            ((int*)(p + 2296))[i] = QuanDocuments.Integer(circles[i], "X");
            ((int*)(p + 3312))[i] = QuanDocuments.Integer(circles[i], "Y");
        }
        *(int*)(p + 4328) = circles.Count;
        List<XElement> labels = Items(structure, "Label");
        for (int i = 0; i < labels.Count; i++)
        {
            ((int*)(p + 4332))[i] = QuanDocuments.Integer(labels[i], "X");
            ((int*)(p + 5348))[i] = QuanDocuments.Integer(labels[i], "Y");
            ((sbyte*)(p + 6372))[i] = checked((sbyte)QuanDocuments.Integer(labels[i], "Point"));
            string text = QuanDocuments.Value(labels[i], "Text");
            if (text.Length >= sizeof(StructureString))
            {
                throw new FormatException("a structure label holds at most 15 characters");
            }
            sbyte* slot = (sbyte*)(p + StringsOffset) + i * sizeof(StructureString);
            for (int k = 0; k < text.Length; k++)
            {
                slot[k] = checked((sbyte)text[k]);
            }
        }
        *(int*)(p + 6364) = labels.Count;
        return p;
    }
}
