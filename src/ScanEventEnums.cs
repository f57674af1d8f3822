namespace ThermoFisher.Foundation.IO
{
	/// <summary>
	/// Settings of a scan event and of a scan filter. In a filter, Any matches every value. An
	/// event never has Any; ScanFilter.ScanEventToFilter maps the event's NotValid or Off to Any
	/// where the filter should not exclude scans on that setting.
	/// </summary>
	public enum MassAnalyzerType
	{
		ITMS = 0,
		TQMS = 1,
		SQMS = 2,
		TOFMS = 3,
		FTMS = 4,
		Sector = 5,
		Any = 6
	}

	public enum PolarityType
	{
		Negative = 0,
		Positive = 1,
		Any = 2
	}

	/// <summary>
	/// Profile or centroid data.
	/// </summary>
	public enum ScanDataType
	{
		Centroid = 0,
		Profile = 1,
		Any = 2
	}

	public enum IonizationModeType
	{
		ElectronImpact = 0,
		ChemicalIonization = 1,
		FastAtomBombardment = 2,
		ElectroSpray = 3,
		AtmosphericPressureChemicalIonization = 4,
		NanoSpray = 5,
		ThermoSpray = 6,
		FieldDesorption = 7,
		MatrixAssistedLaserDesorptionIonization = 8,
		GlowDischarge = 9,
		Any = 10
	}

	public enum ScanModeType
	{
		Full = 0,
		Zoom = 1,
		SIM = 2,
		SRM = 3,
		CRM = 4,
		Any = 5,
		Q1MS = 6,
		Q3MS = 7
	}

	/// <summary>
	/// MS order of a scan. Orders at or above 100 do not occur in a filter:
	/// ScanFilter.ScanEventToFilter caps them to 100, which is Any.
	/// </summary>
	public enum MSOrderType
	{
		NeutralGain = -3,
		NeutralLoss = -2,
		ParentScan = -1,
		Ms = 1,
		Ms2 = 2,
		Ms3 = 3,
		Ms4 = 4,
		Ms5 = 5,
		Ms6 = 6,
		Ms7 = 7,
		Ms8 = 8,
		Ms9 = 9,
		Ms10 = 10,
		Any = 100
	}

	/// <summary>
	/// How a precursor was activated. Stored in 8 bits when packed with the energy flag (see
	/// ScanFilter.EnergyFlagsToFileIOEnergyValidEx).
	/// </summary>
	public enum ActivationType
	{
		CollisionInducedDissociation = 0,
		MultiPhotonDissociation = 1,
		ElectronCaptureDissociation = 2,
		PulsedQDissociation = 3,
		ElectronTransferDissociation = 4,
		HigherEnergyCollisionalDissociation = 5,
		Any = 6,
		SupplementalActivation = 7,
		ProtonTransferReaction = 8,
		NegativeElectronTransferDissociation = 9,
		NegativeProtonTransferReaction = 10,
		UltraVioletPhotoDissociation = 11
	}

	/// <summary>
	/// Whether a precursor's activation energy is set (Valid) or not compared (Any). Stored in
	/// bit 0 when packed with the activation.
	/// </summary>
	public enum EnergyType
	{
		Valid = 0,
		Any = 1
	}

	public enum DependencyType
	{
		On = 0,
		Off = 1,
		Any = 2,
		NotValid = 3
	}

	public enum WidebandType
	{
		On = 0,
		Off = 1,
		Any = 2,
		NotValid = 3
	}

	/// <summary>
	/// Valid means ScanEventBase.DetectorValue holds the detector setting.
	/// </summary>
	public enum DetectorType
	{
		Valid = 0,
		Any = 1,
		NotValid = 2
	}

	public enum CoronaType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum TurboScanType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum LockType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum UltraType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum EnhancedType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum ElectronCaptureDissociationType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum MultiplePhotonDissociationType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum PulsedQDissociationType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum ElectronTransferDissociationType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum HigherEnergyCiDType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum PhotoIonizationType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	public enum SectorScanType
	{
		BSCAN = 0,
		ESCAN = 1,
		Any = 2
	}

	public enum FieldFreeRegionType
	{
		FFR1 = 0,
		FFR2 = 1,
		Any = 2
	}

	/// <summary>
	/// Source fragmentation (in-source CID) on or off.
	/// </summary>
	public enum SourceFragmentationOption
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	/// <summary>
	/// How the source fragmentation values are given: none, one value, a ramp of two values, or
	/// one value per SIM mass range.
	/// </summary>
	public enum SourceFragmentationValueType
	{
		NoValue = 0,
		SingleValue = 1,
		Ramp = 2,
		SIM = 3,
		Any = 4
	}

	/// <summary>
	/// Multiplexing flag of the source fragmentation settings (ScanEventBase.SfMultiplex).
	/// </summary>
	public enum SfMultiplexType
	{
		On = 0,
		Off = 1,
		Any = 2
	}

	/// <summary>
	/// One of the source fragmentation parameter flags A, B, F, R and V
	/// (ScanEventBase.SfParam_A ... SfParam_V).
	/// </summary>
	public enum SfParamType
	{
		On = 0,
		Off = 1,
		Any = 2
	}
}
