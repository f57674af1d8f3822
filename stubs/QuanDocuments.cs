// Stand-in for the missing native engine: the XML documents of a results file and of a processing
// method, and the native blocks (CRsltFile, CProcMethod, CComponentIO, CLevel, CMassRange, CPeak,
// CFindCandidate, CQualifierIon, _peak_info, CHitData, synonyms, spectrum) that stand for their parts.
//
// Every such block carries an id into NativeObjects whose state is a QuanNode: one XML element plus the
// blocks made for its child elements (made on first use, released with their owner). The header,
// sample row and raw-file info are built by their own families (CHeader_FromXml, CSeqRow_FromXml,
// CRawfileInfo_FromXml). Numbers are in the invariant culture; a missing attribute reads as 0 or "".
// Enum attributes take the member name of the public enum (with or without its leading X) or its number.
//
// <ResultsFile>                                           results file
//   <Header .../>  <SeqRow .../>  <FileInfo .../>         header, sample row and raw-file info, in the forms
//                                                         of their own families (CHeader.cs, CSeqRow.cs,
//                                                         CRawfileInfo.cs)
//   <Performed Quan QualPeakDetection Qual LibrarySearch SpecEnhancement/>   (1/0 or true/false each)
//   <ProcessingMethod .../>                               the method the file was processed with (below)
//   <QuanPeaks> <Peak .../>* </QuanPeaks>                 detected quan peaks
//   <QualPeaks> <Peak ...> <Hit .../>* </Peak>* </QualPeaks>     detected qual peaks and their library hits
// </ResultsFile>
//
// <ProcessingMethod BaseNoiseLimit SearchWindow BaseNoiseRejectionFactor MassInclRefAndExceptionPeaks
//                   MassPrecision MassToleranceUnits(XMmu|XPpm) MassToleranceWindow MinScansInBaseline
//                   ScansInBackground VoidTimeType(XVoidTimeValue|XVoidTimeFirstPeak) VoidTimeValue>
//                                                         processing method file, or part of a results file
//   <Header .../>
//   <Program Action(XRunProgramAction|XRunExcelMacroAction) Name Parameters Enabled/>*
//   <SampleReport Template Enabled/>*  <SummaryReport Template Enabled/>*
//   <Quan CalibrationBy(XExternal|XInternal) ChromatographyBy(Xgc|Xlc)> <ComponentSettings .../>* </Quan>
//   <Qual EnhancementType(XRefine|XCombine|XThreshold)> <Library Name/>* </Qual>
// </ProcessingMethod>
//
// <ComponentSettings Name Type(XTargetCompound|XIstd) CurveType(XLinear|XQuadratic|...) DetectionMethod(
//                    XSpectrumDetection|XHighestPeak|XNearestRT)>               one quan component
//   <Identification DetectorType(XmsDevice|XmsAnalogDevice|XAnalogDevice|XpdaDevice|XuvDevice) ExpectedRT
//                   RTWindow RTViewWidth RTReference Keys Filter(scan filter text, "" for UV/PDA) Adjust
//                   AdjustedUsing Trace1Type Trace2Type(XNoTrace|XTicTrace|XSimTrace)
//                   TraceOperator(XOperatorPlus|XOperatorMinus|XOperatorMultiply|XOperatorDivide)>
//     <MassRange1> <Range Min Max/>* </MassRange1>  <MassRange2> <Range Min Max/>* </MassRange2>
//   </Identification>
//   <Level Name Amount> <Replicate Amount AreaRatio HeightRatio Exclude ResultFile/>* </Level>*
// </ComponentSettings>
//
// <Peak ComponentName Method(XFit|XHighest|XNearest|XPurity|XGeneric|XReworked) Direction(XPositivePeak|
//       XNegativePeak) ApexRT LeftRT RightRT ExpectedRT GenericRT UVRT Area ApexHeight ApexBase BasePeak
//       LeftBase RightBase LeftHeight RightHeight LeftEdge RightEdge Scans ChargeState Noise SignalToNoise
//       Purity Fit ForwardFit ReverseFit Match ConfidenceLevel Response AmountLow AmountHigh CalcAmount
//       ISTDArea ISTDHeight ISTDResponse CalibrationFlags DataFlags SystemSuitabilityFlags
//       IsPeakValid IsCalcAmount IsAcceptanceOk IsQCFailed IsResponseHigh IsResponseLow IsResponseOK
//       IsRTRefOk IsSaturated IsSurrogateRecovery SurrogateRecovery ISTDValid IsValleyDetected>
//   (CalibrationFlags bits: 1 R squared, 2 detection limit, 4 quantitation limit, 8 linearity limit,
//   16 carryover limit; DataFlags bits: 1 area threshold, 2 height threshold)
//   <PeakFound>1 0 1</PeakFound>                          found flags, 1/0 separated by blanks
//   <FindCandidate Area EndRT ForwardFit FoundRT Height Match ReverseFit StartRT/>*
//   <QualifierIon AbsoluteWindow TargetRatioPercent PassedCoelution PassedRatio PeakFound/>*
//   <SubPeak ApexRT LeftRT RightRT Area ApexHeight ApexBase BasePeak LeftBase RightBase LeftHeight
//            RightHeight LeftEdge RightEdge Scans/>*
//   <Hit CASNumber(integer: 50000 is 50-00-0) Formula Name Comment Probability LibraryId LibraryName
//        MolWeight OtherDatabases SI RSI SpectrumComment>                library search hit (qual peaks)
//     <Point Mass Intensity/>*  <Synonym>text</Synonym>*
//     <Structure Points>                                  2-D structure drawing
//       <Line X Y Bond/>*  <Circle X Y/>*  <Label X Y Point Text/>*     (at most 254 each; Text at most
//     </Structure>                                                         15 ASCII characters)
//   </Hit>
// </Peak>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

/// <summary>
/// The state of a native block that stands for one element of a quan document.
/// </summary>
internal sealed class QuanNode
{
    internal readonly XElement Element;
    private readonly Dictionary<string, IntPtr[]> children = new Dictionary<string, IntPtr[]>();
    private readonly Dictionary<string, KeyValuePair<IntPtr, Action<IntPtr>>> owned = new Dictionary<string, KeyValuePair<IntPtr, Action<IntPtr>>>();

    internal QuanNode(XElement element)
    {
        this.Element = element;
    }

    /// <summary>
    /// The blocks for the child elements on the path (names separated by '/'), made on first use.
    /// </summary>
    internal unsafe IntPtr[] Children(string path)
    {
        IntPtr[] blocks;
        if (!this.children.TryGetValue(path, out blocks))
        {
            List<XElement> elements = new List<XElement> { this.Element };
            foreach (string name in path.Split('/'))
            {
                List<XElement> next = new List<XElement>();
                foreach (XElement e in elements)
                {
                    next.AddRange(e.Elements(name));
                }
                elements = next;
            }
            blocks = new IntPtr[elements.Count];
            for (int i = 0; i < blocks.Length; i++)
            {
                blocks[i] = (IntPtr)QuanDocuments.FromXml(elements[i]);
            }
            this.children[path] = blocks;
        }
        return blocks;
    }

    /// <summary>
    /// A block this node owns that is not one of its element blocks (a header, a structure block),
    /// made on first use under its key and released with the node by the given action.
    /// </summary>
    internal IntPtr Owned(string key, Func<IntPtr> make, Action<IntPtr> release)
    {
        KeyValuePair<IntPtr, Action<IntPtr>> pair;
        if (!this.owned.TryGetValue(key, out pair))
        {
            pair = new KeyValuePair<IntPtr, Action<IntPtr>>(make(), release);
            this.owned[key] = pair;
        }
        return pair.Key;
    }

    /// <summary>
    /// A block for an element this node owns that is not one of its element blocks (a method, a row
    /// result, a peak), made on first use under its key; a null element gives a null block.
    /// </summary>
    internal unsafe IntPtr OwnedNode(string key, XElement element)
    {
        return this.Owned(key, () => element == null ? IntPtr.Zero : (IntPtr)QuanDocuments.FromXml(element),
            block => QuanDocuments.Release((void*)block));
    }

    /// <summary>
    /// Releases every child block and owned block (the node's own block stays).
    /// </summary>
    internal unsafe void ReleaseChildren()
    {
        foreach (IntPtr[] blocks in this.children.Values)
        {
            foreach (IntPtr block in blocks)
            {
                QuanDocuments.Release((void*)block);
            }
        }
        this.children.Clear();
        foreach (KeyValuePair<IntPtr, Action<IntPtr>> pair in this.owned.Values)
        {
            if (pair.Key != IntPtr.Zero)
            {
                pair.Value(pair.Key);
            }
        }
        this.owned.Clear();
    }
}

/// <summary>
/// Opens quan documents and reads their elements for the natives.
/// </summary>
internal static class QuanDocuments
{
    /// <summary>
    /// Loads the XML file and returns a block for its root, or null when the file is missing, is not
    /// XML or has another root element. A missing file opened for writing gives a new empty document.
    /// </summary>
    internal static unsafe void* Open(char* fileName, int readOnly, string rootName)
    {
        string path = NativeObjects.Text(fileName);
        XElement root;
        if (!System.IO.File.Exists(path))
        {
            if (readOnly != 0)
            {
                return null;
            }
            root = new XElement(rootName);
        }
        else
        {
            try
            {
                root = XDocument.Load(path).Root;
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
            catch (System.IO.IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            if (root == null || root.Name.LocalName != rootName)
            {
                return null;
            }
        }
        return FromXml(root);
    }

    /// <summary>
    /// A new block for the element; release it with Release.
    /// </summary>
    internal static unsafe void* FromXml(XElement element)
    {
        return NativeObjects.New(new QuanNode(element), 4u);
    }

    /// <summary>
    /// Releases a block, its child blocks and the blocks it owns.
    /// </summary>
    internal static unsafe void Release(void* block)
    {
        Close(block);
        Module1.delete(block);
    }

    /// <summary>
    /// Releases the child blocks and owned blocks of a block and unties it; the block's memory is
    /// freed by the caller's delete.
    /// </summary>
    internal static unsafe void Close(void* block)
    {
        QuanNode node = NativeObjects.Get<QuanNode>(block);
        if (node == null)
        {
            return;
        }
        node.ReleaseChildren();
        NativeObjects.Detach(block);
    }

    internal static unsafe QuanNode Node(void* block)
    {
        QuanNode node = NativeObjects.Get<QuanNode>(block);
        if (node == null)
        {
            throw new InvalidOperationException("not a quan document block");
        }
        return node;
    }

    internal static unsafe XElement Element(void* block)
    {
        return Node(block).Element;
    }

    /// <summary>
    /// The header of a document (its Header element), made on first use and owned by the document.
    /// </summary>
    internal static unsafe CHeader* Header(void* block)
    {
        QuanNode node = Node(block);
        return (CHeader*)node.Owned("Header", () => (IntPtr)Module1.CHeader_FromXml(node.Element.Element("Header")),
            header => { Module1.CHeader_Destroy((CHeader*)header); Module1.delete((void*)header); });
    }

    /// <summary>
    /// The processing method of a document (its ProcessingMethod element; an empty method when it has
    /// none), made on first use and owned by the document.
    /// </summary>
    internal static unsafe CProcMethod* Method(void* block)
    {
        QuanNode node = Node(block);
        return (CProcMethod*)node.OwnedNode("ProcessingMethod", node.Element.Element("ProcessingMethod") ?? new XElement("ProcessingMethod"));
    }

    /// <summary>
    /// Number of child elements on the path.
    /// </summary>
    internal static unsafe int Count(void* block, string path)
    {
        return Node(block).Children(path).Length;
    }

    /// <summary>
    /// Block of the index-th child element on the path (0-based), or null outside the list.
    /// </summary>
    internal static unsafe void* Child(void* block, string path, int index)
    {
        IntPtr[] blocks = Node(block).Children(path);
        return index >= 0 && index < blocks.Length ? (void*)blocks[index] : null;
    }

    /// <summary>
    /// The first child element of that name, or an empty one when there is none.
    /// </summary>
    internal static XElement Part(XElement element, string name)
    {
        return element.Element(name) ?? new XElement(name);
    }

    internal static string Value(XElement element, string attribute)
    {
        XAttribute a = element.Attribute(attribute);
        return a == null ? string.Empty : a.Value.Trim();
    }

    internal static double Number(XElement element, string attribute)
    {
        string text = Value(element, attribute);
        return text.Length == 0 ? 0.0 : double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    internal static int Integer(XElement element, string attribute)
    {
        string text = Value(element, attribute);
        return text.Length == 0 ? 0 : int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 1 for "1" or "true", 0 for "0", "false" or a missing attribute.
    /// </summary>
    internal static int Flag(XElement element, string attribute)
    {
        string text = Value(element, attribute);
        if (text.Length == 0 || text == "0" || string.Equals(text, "false", StringComparison.OrdinalIgnoreCase))
        {
            return 0;
        }
        if (text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase))
        {
            return 1;
        }
        throw new FormatException("'" + text + "' is not a flag (attribute " + attribute + ")");
    }

    /// <summary>
    /// A member of the enum given by its name (the leading X may be left out) or its number; a
    /// missing attribute gives the member with value 0.
    /// </summary>
    internal static T Choice<T>(XElement element, string attribute) where T : struct
    {
        string text = Value(element, attribute);
        if (text.Length == 0)
        {
            return default(T);
        }
        T value;
        if (Enum.TryParse<T>(text, true, out value) || Enum.TryParse<T>("X" + text, true, out value))
        {
            return value;
        }
        throw new FormatException("'" + text + "' is not a " + typeof(T).Name + " (attribute " + attribute + ")");
    }

    internal static unsafe char* Chars(XElement element, string attribute)
    {
        return NativeObjects.Chars(Value(element, attribute));
    }

    // Readers on a block's own element.
    internal static unsafe double Number(void* block, string attribute)
    {
        return Number(Element(block), attribute);
    }

    internal static unsafe int Integer(void* block, string attribute)
    {
        return Integer(Element(block), attribute);
    }

    internal static unsafe int Flag(void* block, string attribute)
    {
        return Flag(Element(block), attribute);
    }

    internal static unsafe T Choice<T>(void* block, string attribute) where T : struct
    {
        return Choice<T>(Element(block), attribute);
    }

    internal static unsafe char* Chars(void* block, string attribute)
    {
        return Chars(Element(block), attribute);
    }
}
