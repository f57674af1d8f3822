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

    internal static unsafe void CASInfo_GetNumbers(CASInfo* asInfo, int* trayIndex, int* vialIndex, int* vialsPerTray, int* vialsPerTrayX, int* vialsPerTrayY, int* trayShape)
    {
        int[] numbers = NativeObjects.Get<ASInfoState>(asInfo).Numbers;
        *trayIndex = numbers[0];
        *vialIndex = numbers[1];
        *vialsPerTray = numbers[2];
        *vialsPerTrayX = numbers[3];
        *vialsPerTrayY = numbers[4];
        *trayShape = numbers[5];
    }

    internal static unsafe char* CASInfo_GetTrayName(CASInfo* asInfo)
    {
        return NativeObjects.Chars(NativeObjects.Get<ASInfoState>(asInfo).TrayName);
    }

    internal static unsafe void CASInfo_SetNumbers(CASInfo* asInfo, int trayIndex, int vialIndex, int vialsPerTray, int vialsPerTrayX, int vialsPerTrayY, int trayShape)
    {
        int[] numbers = NativeObjects.Get<ASInfoState>(asInfo).Numbers;
        numbers[0] = trayIndex;
        numbers[1] = vialIndex;
        numbers[2] = vialsPerTray;
        numbers[3] = vialsPerTrayX;
        numbers[4] = vialsPerTrayY;
        numbers[5] = trayShape;
    }

    internal static unsafe void CASInfo_SetTrayName(CASInfo* asInfo, char* trayName)
    {
        NativeObjects.Get<ASInfoState>(asInfo).TrayName = NativeObjects.Text(trayName);
    }
}
