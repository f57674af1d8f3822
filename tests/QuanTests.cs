/*
 * Loads quantitation results documents and processing-method documents through their static
 * FromFile loaders, then walks their nested objects. The checks cover headers, samples, detector
 * tables, peaks with candidates and qualifier ions, library hits with spectra and structures,
 * reports, components and their identification settings. Further tests clone and dispose both
 * document kinds and then load fresh copies. They also check clones taken through a base-class
 * reference, detector lookups by index and by type, the exceptions for a missing or wrong-kind
 * document, and documents whose optional parts are absent.
 */
using System;
using System.IO;
using ThermoFisher.Foundation.IO;
using Xunit;

public class QuanTests
{
    [Fact]
    public void ResultsFileReadsHeaderSampleRawInfoFlagsAndPeaks()
    {
        using (XcaliburResults results = XcaliburResults.FromFile(TestFiles.Data("quan", "results.rst.xml")))
        {
            Assert.Equal(TestFiles.Data("quan", "results.rst.xml"), results.FileName);
            Assert.False(results.NewFile);
            // Each results document carries its own header, sample, detector table and embedded
            // processing method, all read from one load.
            Assert.Equal(11, results.Header.ID);
            Assert.Equal((ushort)32, results.Header.FileType);
            Assert.Equal(2, results.Header.TimesCalibrated);
            Assert.Equal("QC mid", results.Sample.SampleName);
            Assert.Equal(XcaliburSampleType.XSampleQC, results.Sample.SampleType);
            Assert.Equal(3, results.RawInfo.DetectorCount);
            // User labels are read by detector index through the get_ accessor.
            Assert.Equal("Client", results.RawInfo.get_UserLabel(2));
            Assert.Equal(12.0, results.ProcessingMethod.BaselineNoiseTolerance);
            Assert.Equal("Caffeine", results.ProcessingMethod.Quan.Components[0].Name);
            // These flags record which processing stages ran: quan, qual and library search ran
            // here; qual peak detection and spectrum enhancement did not.
            Assert.True(results.QuanPerformed);
            Assert.True(results.QualPerformed);
            Assert.False(results.QualPeakDetectionPerformed);
            Assert.True(results.LibrarySearchPerformed);
            Assert.False(results.SpecEnhancementPerformed);

            Assert.Equal(2, results.DetectedQuanPeaks.Count);
            XcaliburDetectedQuanPeak peak = results.DetectedQuanPeaks[0];
            Assert.Equal("Caffeine", peak.ComponentName);
            Assert.Equal(4.15, peak.ApexRT);
            Assert.Equal(152340.5, peak.Area);
            Assert.Equal(XcaliburPeakDetectionMethod.XGeneric, peak.PeakDetectionMethod);
            // The enum properties are read straight from the document, so this peak is expected to
            // be negative with the generic detection method.
            Assert.Equal(XcaliburPeakDirection.XNegativePeak, peak.PeakDirection);
            Assert.True(peak.CalibrationFlagsRSquaredSet);
            Assert.False(peak.CalibrationFlagsDetectionLimitSet);
            Assert.True(peak.CalibrationFlagsQuantitationLimitSet);
            Assert.True(peak.DataFlagsHeightThresholdSet);
            Assert.True(peak.IsResponseOk);
            Assert.False(peak.IsQCFailed);
            // The indexer returns a boolean per position; the three values must match the listed
            // pattern.
            Assert.Equal(new[] { true, false, true }, new[] { peak[1], peak[2], peak[3] });
            Assert.Equal(2, peak.NumberFindCandidates);
            // Find candidates are fetched by position through get_FindCandidate; this peak has
            // two.
            Assert.Equal(4.31, peak.get_FindCandidate(1).EndRT);
            Assert.Equal(0.7, peak.get_FindCandidate(1).ReverseFit);
            Assert.Equal(1, peak.NumberIonRatioQualifierIons);
            // The single ion-ratio qualifier ion is read at position 1.
            XcaliburIonRatioQualifierIon ion = peak.get_IonRatioQualifierIon(1);
            Assert.Equal(45.5, ion.TargetRatioPercent);
            Assert.True(ion.PassedIonCoelutionTest);
            // One qualifier ion can pass the co-elution test and still fail the ratio test; the
            // two results are stored separately.
            Assert.False(ion.PassedIonRatioTest);
            Assert.Equal(900.0, peak.get_Peak(2).Area);
            Assert.Equal(70, peak.get_Peak(2).LeftEdge);

            XcaliburDetectedQualPeak qual = results.DetectedQualPeaks[0];
            Assert.Equal(6.02, qual.ApexRT);
            Assert.Equal(2, qual.LibrarySearchResults.Count);
            // Each qual peak holds a list of library hits, and each hit has its own spectrum,
            // synonyms and structures.
            XcaliburLibrarySearchResult hit = qual.LibrarySearchResults[0];
            Assert.Equal("58-08-2", hit.CASNo);
            Assert.Equal("C8H10N4O2", hit.ChemicalFormula);
            Assert.Equal(945, hit.ReverseSimilarityNumber);
            Assert.Equal(2, hit.Spectrum.Count);
            // Spectrum entries pair a mass with an intensity.
            Assert.Equal(109.05, hit.Spectrum[1].MipairMass);
            Assert.Equal(512.5, hit.Spectrum[1].MipairIntensity);
            Assert.Equal(new[] { "Guaranine", "Methyltheobromine" }, hit.Synonym);
            StructureInfo structure = hit.Structure[0];
            Assert.Equal(2, structure.NumberofLinePoints);
            Assert.Equal(14, structure.NumberofPoints);
            // Structure coordinates and bond types are cast to plain numeric types, so both must
            // convert cleanly.
            Assert.Equal(-40, (int)structure.Yl[1]);
            Assert.Equal((sbyte)2, (sbyte)structure.BondType[1]);
            Assert.Equal(1, structure.NumberofCircles);
            Assert.Equal(1, structure.NumberofStrings);
            Assert.Equal("NH2", structure.StringValues[0]);
            // NumberofStrings is 1, yet the string array has a second slot, and that slot reads as
            // an empty string rather than null.
            Assert.Equal(string.Empty, structure.StringValues[1]);
            Assert.Equal("NA", qual.LibrarySearchResults[1].CASNo);
            // The second hit reads "NA" for its CAS number and has an empty spectrum, so missing
            // hit data comes back as a value, not as null.
            Assert.Empty(qual.LibrarySearchResults[1].Spectrum);
        }
    }

    [Fact]
    public void ProcessingMethodReadsSettingsReportsQuanAndQual()
    {
        // A standalone processing method loads from its own document kind, separate from the
        // method embedded in a results file.
        using (XcaliburProcessingMethod method = XcaliburProcessingMethod.FromFile(TestFiles.Data("quan", "method.pmd.xml")))
        {
            Assert.Equal(45.0, method.BaselineNoiseWindow);
            Assert.Equal(2.5, method.BaseNoiseRejectionFactor);
            Assert.True(method.MassInclRefAndExceptionPeaks);
            Assert.Equal(4, method.MassPrecision);
            Assert.Equal(XcaliburToleranceUnit.XPpm, method.MassToleranceUnits);
            Assert.Equal(5, method.ScansInBackground);
            Assert.Equal(XcaliburVoidTimeType.XVoidTimeFirstPeak, method.VoidTimeType);
            Assert.Equal(0.75, method.VoidTimeValue);
            Assert.Equal(2, method.Header.TimesEdited);
            // The method holds two programs; the first runs an Excel macro with the "/q"
            // parameter, and the second is disabled.
            Assert.Equal(2, method.Programs.Count);
            Assert.Equal(XcaliburActionType.XRunExcelMacroAction, method.Programs[0].ActionType);
            Assert.Equal("/q", method.Programs[0].Parameters);
            Assert.False(method.Programs[1].Enabled);
            Assert.Equal("sample.tpl", method.SampleReports[0].TemplateName);
            Assert.Equal(2, method.SummaryReports.Count);
            Assert.True(method.SummaryReports[1].Enabled);

            Assert.Equal(XcaliburCalibrationBy.XInternal, method.Quan.CalibrationBy);
            Assert.Equal(XcaliburChromatographyBy.Xgc, method.Quan.ChromatographyBy);
            // The first component is identified from an MS device; the second is the internal
            // standard.
            XcaliburComponent component = method.Quan.Components[0];
            Assert.Equal(XcaliburCurveType.XQuadratic, component.CurveType);
            Assert.Equal(XcaliburDetectionMethod.XHighestPeak, component.DetectionMethod);
            XcaliburQuanIdentification id = component.Identification;
            Assert.Equal(XcaliburDetectorType.XmsDevice, id.DetectorType);
            Assert.Equal(4.12, id.ExpectedRT);
            Assert.True(id.RTReference);
            Assert.True(id.Adjust);
            Assert.Equal("Caffeine-d3", id.AdjustedUsing);
            Assert.Equal(MassAnalyzerType.ITMS, id.Filter.MassAnalyzer);
            Assert.Equal(2, id.MassRange1.Count);
            // Mass ranges are read by range index and by end; this reads the minimum of range 1,
            // then the maximum of range 0.
            Assert.Equal(138.5, id.MassRange1.Item(1, XcaliburRangeType.MinValue));
            Assert.Equal(111.0, id.MassRange2.Item(0, XcaliburRangeType.MaxValue));
            Assert.Equal(XcaliburTraceType.XSimTrace, id.Trace1Type);
            // Two traces combine through an operator, here the second subtracted from the first.
            Assert.Equal(XcaliburTraceOperator.XOperatorMinus, id.TraceOperator);
            Assert.Equal(2, component.CalibrationLevels.Count);
            Assert.Equal("L2", component.CalibrationLevels[1].CalLevel);
            Assert.Equal(15.0, component.CalibrationLevels[1].Amount);
            Assert.Equal(XcaliburComponentType.XIstd, method.Quan.Components[1].ComponentType);

            Assert.Equal(XcaliburEnhancementType.XCombine, method.Qual.EnhancementType);
            Assert.Equal(2, method.Qual.AvailableLibraries.Count);
            // Libraries are read by position with GetAt rather than an indexer.
            Assert.Equal("replib", method.Qual.AvailableLibraries.GetAt(1).LibraryName);
        }
    }

    [Fact]
    public void ClonesAndOriginalsCanAllBeDisposed()
    {
        // Two loads plus one clone of each make four objects, and all four are disposed, originals
        // first.
        XcaliburResults results = XcaliburResults.FromFile(TestFiles.Data("quan", "results.rst.xml"));
        XcaliburResults resultsCopy = (XcaliburResults)results.Clone();
        XcaliburProcessingMethod method = XcaliburProcessingMethod.FromFile(TestFiles.Data("quan", "method.pmd.xml"));
        XcaliburProcessingMethod methodCopy = (XcaliburProcessingMethod)method.Clone();
        results.Dispose();
        resultsCopy.Dispose();
        method.Dispose();
        methodCopy.Dispose();
        // After every object has been disposed, each copy must still return its data.
        Assert.Equal(152340.5, resultsCopy.DetectedQuanPeaks[0].Area);
        Assert.Equal(2, methodCopy.Programs.Count);

        // A native block freed twice would be handed out twice from now on.
        using (XcaliburResults again = XcaliburResults.FromFile(TestFiles.Data("quan", "results.rst.xml")))
        using (XcaliburProcessingMethod other = XcaliburProcessingMethod.FromFile(TestFiles.Data("quan", "method.pmd.xml")))
        {
            Assert.Equal("QC mid", again.Sample.SampleName);
            // These reads reach deep parts of both documents (a detector type, the second
            // component), so a freshly loaded pair has to come back intact.
            Assert.Equal(XcaliburDetectorType.XuvDevice, again.RawInfo.get_DetectorType(3));
            Assert.Equal("Caffeine-d3", other.Quan.Components[1].Name);
        }
    }

    [Fact]
    public void QualPeakCloneThroughItsBaseCopiesTheHits()
    {
        using (XcaliburResults results = XcaliburResults.FromFile(TestFiles.Data("quan", "results.rst.xml")))
        {
            XcaliburDetectedQualPeak qual = results.DetectedQualPeaks[0];
            // Clone is called through the quan-peak base type; the cast back only succeeds if the
            // object returned is still a qual peak.
            XcaliburDetectedQuanPeak asQuanPeak = qual;
            XcaliburDetectedQualPeak copy = (XcaliburDetectedQualPeak)asQuanPeak.Clone();
            // The copy must own a separate hit list, not share the original's.
            Assert.NotSame(qual.LibrarySearchResults, copy.LibrarySearchResults);
            Assert.Equal("Caffeine", copy.LibrarySearchResults[0].CompoundName);
        }
    }

    [Fact]
    public void DetectorTypesAreOneBasedUpToTheLastAndCountedPerType()
    {
        using (XcaliburResults results = XcaliburResults.FromFile(TestFiles.Data("quan", "results.rst.xml")))
        {
            XcaliburRawInfo info = results.RawInfo;
            // Detector types are read by a one-based index. With three detectors, index 0 and
            // index 4 both fall outside and give XNoDevice.
            Assert.Equal(XcaliburDetectorType.XmsDevice, info.get_DetectorType(1));
            Assert.Equal(XcaliburDetectorType.XuvDevice, info.get_DetectorType(3));
            Assert.Equal(XcaliburDetectorType.XNoDevice, info.get_DetectorType(0));
            Assert.Equal(XcaliburDetectorType.XNoDevice, info.get_DetectorType(4));
            // Indexing by type counts the detectors of that type. Two are UV, and index 1 is MS,
            // so indexes 2 and 3 are the UV ones.
            Assert.Equal(2, info[XcaliburDetectorType.XuvDevice]);
            Assert.Equal(0, info[XcaliburDetectorType.XpdaDevice]);
        }
    }

    [Fact]
    public void MissingFilesAndOtherDocumentsAreRefused()
    {
        // A missing path throws FileNotFoundException for either loader.
        Assert.Throws<FileNotFoundException>(() => XcaliburResults.FromFile(TestFiles.Data("quan", "absent.rst.xml")));
        Assert.Throws<FileNotFoundException>(() => XcaliburProcessingMethod.FromFile(TestFiles.Data("quan", "absent.pmd.xml")));
        // Handing a loader the other document kind throws IOException; xUnit's Throws wants the
        // exact type, so a FileNotFoundException would not pass here.
        Assert.Throws<IOException>(() => XcaliburResults.FromFile(TestFiles.Data("quan", "method.pmd.xml")));
        Assert.Throws<IOException>(() => XcaliburProcessingMethod.FromFile(TestFiles.Data("quan", "results.rst.xml")));
    }

    [Fact]
    public void SparseDocumentsReadAsEmptyParts()
    {
        // In this results document the optional parts are absent, and each one reads as zero,
        // false or an empty collection rather than null.
        using (XcaliburResults results = XcaliburResults.FromFile(TestFiles.Data("quan", "noqual.rst.xml")))
        {
            Assert.Equal("Blank", results.Sample.SampleName);
            Assert.Equal(0, results.DetectedQualPeaks.Count);
            Assert.False(results.QuanPerformed);
            Assert.Equal(0, results.RawInfo.DetectorCount);
            Assert.Empty(results.ProcessingMethod.Quan.Components);
            // A quan peak exists even here, but it has no candidates or qualifier ions.
            XcaliburDetectedQuanPeak peak = results.DetectedQuanPeaks[0];
            Assert.Equal(0, peak.NumberFindCandidates);
            Assert.Equal(0, peak.NumberIonRatioQualifierIons);
            // Asking for candidate 1 when there are none throws instead of returning null.
            Assert.Throws<ArgumentOutOfRangeException>(() => peak.get_FindCandidate(1));
        }
        using (XcaliburResults results = XcaliburResults.FromFile(TestFiles.Data("quan", "results.rst.xml")))
        {
            // In the full results file, the second peak also has no candidates and uses a
            // different detection method from the first.
            XcaliburDetectedQuanPeak peak = results.DetectedQuanPeaks[1];
            Assert.Equal(0, peak.NumberFindCandidates);
            Assert.Equal(XcaliburPeakDetectionMethod.XFit, peak.PeakDetectionMethod);
        }
        using (XcaliburProcessingMethod method = XcaliburProcessingMethod.FromFile(TestFiles.Data("quan", "method.pmd.xml")))
        {
            // The UV component has no scan filter, so Filter is null and its first mass range is
            // marked invalid.
            XcaliburQuanIdentification uv = method.Quan.Components[1].Identification;
            Assert.Null(uv.Filter);
            Assert.Equal(XcaliburDetectorType.XuvDevice, uv.DetectorType);
            Assert.False(uv.MassRange1.IsRangeValid);
        }
    }
}
