// Stand-in for the missing native engine: the CASInfo natives that the managed code calls.
// The autosampler record of a raw file is a small native block whose first int is an id into
// NativeObjects; its state is an ASInfoState. It is read from the raw file's <AutoSampler> element,
// every field an attribute (absent = 0 or ""):
//   <AutoSampler TrayIndex="1" VialIndex="7" VialsPerTray="96" VialsPerTrayX="12" VialsPerTrayY="8"
//                TrayShape="0" TrayName="Tray A" />
// The numbers are in the order CASInfo_GetNumbers hands them out.
using System.Xml.Linq;

/// <summary>
/// The state of a native autosampler record.
/// </summary>
internal sealed class ASInfoState
{
    internal static readonly string[] NumberNames = { "TrayIndex", "VialIndex", "VialsPerTray", "VialsPerTrayX", "VialsPerTrayY", "TrayShape" };

    internal readonly int[] Numbers = new int[6];
    internal string TrayName = string.Empty;

    internal static ASInfoState FromXml(XElement e)
    {
        ASInfoState s = new ASInfoState();
        for (int i = 0; i < NumberNames.Length; i++)
        {
            s.Numbers[i] = XmlValues.Int(e, NumberNames[i], 0);
        }
        s.TrayName = XmlValues.Text(e, "TrayName");
        return s;
    }

    internal XElement ToXml()
    {
        XElement e = new XElement("AutoSampler");
        for (int i = 0; i < NumberNames.Length; i++)
        {
            e.SetAttributeValue(NumberNames[i], XmlValues.Num(Numbers[i]));
        }
        e.SetAttributeValue("TrayName", TrayName);
        return e;
    }
}

internal partial class Module1
{
    /// <summary>
    /// A new native autosampler record read from the element (a null element gives an empty one).
    /// </summary>
    internal static unsafe CASInfo* CASInfo_FromXml(XElement e)
    {
        return (CASInfo*)NativeObjects.New(ASInfoState.FromXml(e), 4u);
    }

    internal static unsafe void CASInfo_GetNumbers(CASInfo* a0, int* a1, int* a2, int* a3, int* a4, int* a5, int* a6)
    {
        int[] n = NativeObjects.Get<ASInfoState>(a0).Numbers;
        *a1 = n[0];
        *a2 = n[1];
        *a3 = n[2];
        *a4 = n[3];
        *a5 = n[4];
        *a6 = n[5];
    }

    internal static unsafe char* CASInfo_GetTrayName(CASInfo* a0)
    {
        return NativeObjects.Chars(NativeObjects.Get<ASInfoState>(a0).TrayName);
    }

    internal static unsafe void CASInfo_SetNumbers(CASInfo* a0, int a1, int a2, int a3, int a4, int a5, int a6)
    {
        int[] n = NativeObjects.Get<ASInfoState>(a0).Numbers;
        n[0] = a1;
        n[1] = a2;
        n[2] = a3;
        n[3] = a4;
        n[4] = a5;
        n[5] = a6;
    }

    internal static unsafe void CASInfo_SetTrayName(CASInfo* a0, char* a1)
    {
        NativeObjects.Get<ASInfoState>(a0).TrayName = NativeObjects.Text(a1);
    }
}
