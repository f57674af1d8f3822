// Stand-in for the missing native engine: the CInstID natives that the managed code calls.
// An instrument ID is a native block (112 bytes when the managed code allocates it) whose first int
// is an id into NativeObjects; its state is an InstIdState. A channel label goes out as a string
// object (ATL.ew*) that is its own zero-terminated UTF-16 buffer, so GetString16 reads it as is.
// It is read from the raw file's <InstID> element, inside a <Device>:
//   <InstID Valid="1" AbsorbanceUnits="mAU">
//     <ChannelLabel>Channel A</ChannelLabel>     one per channel, in order
//   </InstID>
// Valid is 0/1 (or false/true), absent 0; AbsorbanceUnits is an AbsorbanceUnit name or number, absent 0.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// The state of a native instrument ID.
/// </summary>
internal sealed class InstIdState
{
    internal readonly List<string> ChannelLabels = new List<string>();
    internal int Valid;
    internal int AbsorbanceUnits;

    internal static InstIdState FromXml(XElement e)
    {
        InstIdState s = new InstIdState();
        if (e == null)
        {
            return s;
        }
        s.Valid = XmlValues.Bool(e, "Valid") ? 1 : 0;
        XAttribute units = e.Attribute("AbsorbanceUnits");
        if (units != null)
        {
            s.AbsorbanceUnits = (int)(ThermoFisher.Foundation.IO.AbsorbanceUnit)Enum.Parse(typeof(ThermoFisher.Foundation.IO.AbsorbanceUnit), units.Value.Trim(), true);
        }
        foreach (XElement label in e.Elements("ChannelLabel"))
        {
            s.ChannelLabels.Add(label.Value);
        }
        return s;
    }

    internal XElement ToXml()
    {
        XElement e = new XElement("InstID", new XAttribute("Valid", XmlValues.Num(Valid)),
            new XAttribute("AbsorbanceUnits", Enum.IsDefined(typeof(ThermoFisher.Foundation.IO.AbsorbanceUnit), AbsorbanceUnits)
                ? ((ThermoFisher.Foundation.IO.AbsorbanceUnit)AbsorbanceUnits).ToString()
                : XmlValues.Num(AbsorbanceUnits)));
        foreach (string label in ChannelLabels)
        {
            e.Add(new XElement("ChannelLabel", label));
        }
        return e;
    }

    internal void CopyFrom(InstIdState source)
    {
        ChannelLabels.Clear();
        ChannelLabels.AddRange(source.ChannelLabels);
        Valid = source.Valid;
        AbsorbanceUnits = source.AbsorbanceUnits;
    }
}

internal partial class Module1
{
    /// <summary>
    /// A new native instrument ID read from the element (a null element gives an empty one).
    /// </summary>
    internal static unsafe CInstID* CInstID_FromXml(XElement e)
    {
        return (CInstID*)NativeObjects.New(InstIdState.FromXml(e), 112u);
    }

    private static unsafe InstIdState InstId(CInstID* instrumentId)
    {
        return NativeObjects.Get<InstIdState>(instrumentId);
    }

    // destructor
    internal static unsafe void CInstID_Destroy(CInstID* instrumentId)
    {
        NativeObjects.Detach(instrumentId);
    }

    // valid flag: set / get
    internal static unsafe void CInstID_SetValid(CInstID* instrumentId, int valid)
    {
        InstId(instrumentId).Valid = valid;
    }

    internal static unsafe int CInstID_GetValid(CInstID* instrumentId)
    {
        return InstId(instrumentId).Valid;
    }

    internal static unsafe ThermoFisher.Foundation.IO.AbsorbanceUnit CInstID_GetAbsorbanceUnit(CInstID* instrumentId)
    {
        return (ThermoFisher.Foundation.IO.AbsorbanceUnit)InstId(instrumentId).AbsorbanceUnits;
    }

    // channel label count: set (labels past it are dropped, new ones are empty)
    internal static unsafe void setInstIDInstrumentChannelLabelLength(CInstID* instrumentId, short length)
    {
        List<string> labels = InstId(instrumentId).ChannelLabels;
        int n = Math.Max((int)length, 0);
        if (labels.Count > n)
        {
            labels.RemoveRange(n, labels.Count - n);
        }
        while (labels.Count < n)
        {
            labels.Add(string.Empty);
        }
    }

    internal static unsafe void CInstID_SetAbsorbanceUnit(CInstID* instrumentId, enumAbsorbanceUnits units)
    {
        InstId(instrumentId).AbsorbanceUnits = (int)units;
    }

    // copy constructor in place
    internal static unsafe CInstID* CInstID_CopyConstruct(CInstID* instrumentId, CInstID* source)
    {
        InstIdState s = new InstIdState();
        s.CopyFrom(InstId(source));
        NativeObjects.Attach(instrumentId, s);
        return instrumentId;
    }

    // constructor in place
    internal static unsafe CInstID* CInstID_Construct(CInstID* instrumentId)
    {
        NativeObjects.Attach(instrumentId, new InstIdState());
        return instrumentId;
    }

    // channel label index as a string object; an index outside the labels gives ""
    internal static unsafe ATL.ew* getInstIDInstrumentChannelLabel(CInstID* instrumentId, short index)
    {
        List<string> labels = InstId(instrumentId).ChannelLabels;
        return (ATL.ew*)NativeObjects.Chars(index >= 0 && index < labels.Count ? labels[index] : string.Empty);
    }

    internal static unsafe int getInstIDInstrumentChannelLabelLength(CInstID* instrumentId)
    {
        return InstId(instrumentId).ChannelLabels.Count;
    }
}
