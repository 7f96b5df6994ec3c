using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;

/// <summary>
/// Specimen container detail segment.
/// </summary>
// ReSharper disable InconsistentNaming
internal sealed class HL7SacSegment : HL7Segment
{
	/// <summary>
	/// Value.
	/// </summary>
	public SpecimenContainerDetail? Value { get; }

	/// <summary>
	/// Gets the external accession identifier.
	/// </summary>
	public HL7EiType ExternalAccessionIdentifier { get; } = new(1, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the accession identifier.
	/// </summary>
	public HL7EiType AccessionIdentifier { get; } = new(2, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the container identifier.
	/// </summary>
	public HL7EiType ContainerIdentifier { get; } = new(3, HL7TypeOpt.Conditional);

	/// <summary>
	/// Gets the primary container identifier.
	/// </summary>
	public HL7EiType PrimaryContainerIdentifier { get; } = new(4, HL7TypeOpt.Conditional);

	/// <summary>
	/// Gets the equipment container identifier.
	/// </summary>
	public HL7EiType EquipmentContainerIdentifier { get; } = new(5, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the specimen source.
	/// </summary>
	[Obsolete("Withdrawn as of v2.7")]
	public HL7UnkType SpecimenSource { get; } = new(6, HL7TypeOpt.Withdrawn);

	/// <summary>
	/// Gets the registration date/time.
	/// </summary>
	public HL7DtmType RegistrationDateTime { get; } = new(7, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the container status.
	/// </summary>
	public HL7CweType ContainerStatus { get; } = new(8, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the carrier type.
	/// </summary>
	public HL7CweType CarrierType { get; } = new(9, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the carrier identifier.
	/// </summary>
	public HL7EiType CarrierIdentifier { get; } = new(10, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the position in carrier.
	/// </summary>
	public HL7NaType PositionInCarrier { get; } = new(11, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the tray type.
	/// </summary>
	public HL7CweType TrayType { get; } = new(12, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the tray identifier.
	/// </summary>
	public HL7EiType TrayIdentifier { get; } = new(13, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the position in tray.
	/// </summary>
	public HL7NaType PositionInTray { get; } = new(14, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the location.
	/// </summary>
	public HL7CweType Location { get; } = new(15, HL7TypeOpt.Optional, false, true);

	/// <summary>
	/// Gets the container height.
	/// </summary>
	public HL7NmType ContainerHeight { get; } = new(16, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the container diameter.
	/// </summary>
	public HL7NmType ContainerDiameter { get; } = new(17, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the barrier delta.
	/// </summary>
	public HL7NmType BarrierDelta { get; } = new(18, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the bottom delta.
	/// </summary>
	public HL7NmType BottomDelta { get; } = new(19, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the container height diameter delta units.
	/// </summary>
	public HL7CweType ContainerHeightDiameterDeltaUnits { get; } = new(20, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the container volume.
	/// </summary>
	public HL7NmType ContainerVolume { get; } = new(21, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the available specimen volume.
	/// </summary>
	public HL7NmType AvailableSpecimenVolume { get; } = new(22, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the initial specimen volume.
	/// </summary>
	public HL7NmType InitialSpecimenVolume { get; } = new(23, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the volume units.
	/// </summary>
	public HL7CweType VolumeUnits { get; } = new(24, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the separator type.
	/// </summary>
	public HL7CweType SeparatorType { get; } = new(25, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the cap type.
	/// </summary>
	public HL7CweType CapType { get; } = new(26, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the additive.
	/// </summary>
	public HL7CweType Additive { get; } = new(27, HL7TypeOpt.Optional, false, true);

	/// <summary>
	/// Gets the specimen component.
	/// </summary>
	public HL7CweType SpecimenComponent { get; } = new(28, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the dilution factor.
	/// </summary>
	public HL7SnType DilutionFactor { get; } = new(29, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the treatment.
	/// </summary>
	public HL7CweType Treatment { get; } = new(30, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the temperature.
	/// </summary>
	public HL7SnType Temperature { get; } = new(31, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the hemolysis index.
	/// </summary>
	public HL7NmType HemolysisIndex { get; } = new(32, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the hemolysis index units.
	/// </summary>
	public HL7CweType HemolysisIndexUnits { get; } = new(33, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the lipemia index.
	/// </summary>
	public HL7NmType LipemiaIndex { get; } = new(34, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the lipemia index units.
	/// </summary>
	public HL7CweType LipemiaIndexUnits { get; } = new(35, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the icterus index.
	/// </summary>
	public HL7NmType IcterusIndex { get; } = new(36, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the icterus index units.
	/// </summary>
	public HL7CweType IcterusIndexUnits { get; } = new(37, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the fibrin index.
	/// </summary>
	public HL7NmType FibrinIndex { get; } = new(38, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10, false));

	/// <summary>
	/// Gets the fibrin index units.
	/// </summary>
	public HL7CweType FibrinIndexUnits { get; } = new(39, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the system induced contaminants.
	/// </summary>
	public HL7CweType SystemInducedContaminants { get; } = new(40, HL7TypeOpt.Optional, false, true);

	/// <summary>
	/// Gets the drug interference.
	/// </summary>
	public HL7CweType DrugInterference { get; } = new(41, HL7TypeOpt.Optional, false, true);

	/// <summary>
	/// Gets the artificial blood.
	/// </summary>
	public HL7CweType ArtificialBlood { get; } = new(42, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the special handling code.
	/// </summary>
	public HL7CweType SpecialHandlingCode { get; } = new(43, HL7TypeOpt.Optional, false, true);

	/// <summary>
	/// Gets the other environmental factors.
	/// </summary>
	public HL7CweType OtherEnvironmentalFactors { get; } = new(44, HL7TypeOpt.Optional, false, true);

	/// <summary>
	/// Gets the container length.
	/// </summary>
	public HL7CqType ContainerLength { get; } = new(45, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the container width.
	/// </summary>
	public HL7CqType ContainerWidth { get; } = new(46, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the container form.
	/// </summary>
	public HL7CweType ContainerForm { get; } = new(47, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the container material.
	/// </summary>
	public HL7CweType ContainerMaterial { get; } = new(48, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the container common name.
	/// </summary>
	public HL7CweType ContainerCommonName { get; } = new(49, HL7TypeOpt.Optional);

	/// <summary>
	/// Gets the frame short name.
	/// </summary>
	public override string FrameShortName => "SAC";

	/// <summary>
	/// Gets the maximum sequence.
	/// </summary>
	public override int MaxSequence => 49;

	/// <summary>
	/// Initializes a new instance of the The <see cref="HL7SacSegment"/> class.
	/// </summary>
	/// <param name="value">Command parameter.</param>
	public HL7SacSegment(SpecimenContainerDetail? value)
	{
		if (value == null)
		{
			// Returning here leaves Value null. The 49 field objects already exist from their
			// initializers, with their sequence numbers and options, and simply stay unset.
			return;
		}

		// Value is set only for a non-null record, and it is the same record the fields below are
		// filled from.
		Value = value;
		// There is one SetValue call per field, in sequence order 1 to 49, which matches
		// MaxSequence. Adding a field takes four changes: a property with the next sequence
		// number, a higher MaxSequence, a SetValue call here and an assignment in the message
		// constructor. Missing the call here leaves the field unset when building from a record.
		// Missing the assignment there drops it from the record built from a message.
		ExternalAccessionIdentifier.SetValue(value.ExternalAccessionIdentifier);
		AccessionIdentifier.SetValue(value.AccessionIdentifier);
		ContainerIdentifier.SetValue(value.ContainerIdentifier);
		PrimaryContainerIdentifier.SetValue(value.PrimaryContainerIdentifier);
		EquipmentContainerIdentifier.SetValue(value.EquipmentContainerIdentifier);
		// Field 6 is marked obsolete and withdrawn, yet it is still filled from the record like
		// the rest. The message constructor also still reads it back into the record.
		SpecimenSource.SetValue(value.SpecimenSource);
		RegistrationDateTime.SetValue(value.RegistrationDateTime);
		ContainerStatus.SetValue(value.ContainerStatus);
		CarrierType.SetValue(value.CarrierType);
		CarrierIdentifier.SetValue(value.CarrierIdentifier);
		// Position in carrier is handed over as the record holds it, while the message constructor
		// reads it back through the field's Value property. Position in tray below follows the
		// same pattern.
		PositionInCarrier.SetValue(value.PositionInCarrier);
		TrayType.SetValue(value.TrayType);
		TrayIdentifier.SetValue(value.TrayIdentifier);
		PositionInTray.SetValue(value.PositionInTray);
		Location.SetValue(value.Location);
		ContainerHeight.SetValue(value.ContainerHeight);
		ContainerDiameter.SetValue(value.ContainerDiameter);
		BarrierDelta.SetValue(value.BarrierDelta);
		BottomDelta.SetValue(value.BottomDelta);
		ContainerHeightDiameterDeltaUnits.SetValue(value.ContainerHeightDiameterDeltaUnits);
		ContainerVolume.SetValue(value.ContainerVolume);
		AvailableSpecimenVolume.SetValue(value.AvailableSpecimenVolume);
		InitialSpecimenVolume.SetValue(value.InitialSpecimenVolume);
		VolumeUnits.SetValue(value.VolumeUnits);
		SeparatorType.SetValue(value.SeparatorType);
		CapType.SetValue(value.CapType);
		Additive.SetValue(value.Additive);
		SpecimenComponent.SetValue(value.SpecimenComponent);
		DilutionFactor.SetValue(value.DilutionFactor);
		Treatment.SetValue(value.Treatment);
		Temperature.SetValue(value.Temperature);
		HemolysisIndex.SetValue(value.HemolysisIndex);
		HemolysisIndexUnits.SetValue(value.HemolysisIndexUnits);
		LipemiaIndex.SetValue(value.LipemiaIndex);
		LipemiaIndexUnits.SetValue(value.LipemiaIndexUnits);
		IcterusIndex.SetValue(value.IcterusIndex);
		IcterusIndexUnits.SetValue(value.IcterusIndexUnits);
		FibrinIndex.SetValue(value.FibrinIndex);
		FibrinIndexUnits.SetValue(value.FibrinIndexUnits);
		SystemInducedContaminants.SetValue(value.SystemInducedContaminants);
		DrugInterference.SetValue(value.DrugInterference);
		ArtificialBlood.SetValue(value.ArtificialBlood);
		SpecialHandlingCode.SetValue(value.SpecialHandlingCode);
		OtherEnvironmentalFactors.SetValue(value.OtherEnvironmentalFactors);
		ContainerLength.SetValue(value.ContainerLength);
		ContainerWidth.SetValue(value.ContainerWidth);
		ContainerForm.SetValue(value.ContainerForm);
		ContainerMaterial.SetValue(value.ContainerMaterial);
		ContainerCommonName.SetValue(value.ContainerCommonName);
	}

	/// <summary>
	/// Initializes a new instance of the The <see cref="HL7SacSegment"/> class.
	/// </summary>
	/// <param name="message">Message.</param>
	public HL7SacSegment(in ReadOnlySpan<byte> message)
	{
		// Parse has to come first. The record below is filled from the field objects, and reading
		// them before the message is applied would capture only their initial, unset state.
		Parse(message);
		// Value is built here unless Parse throws, so after this constructor it is never null,
		// even when the message carries no field values. Position in carrier and position in tray
		// (fields 11 and 14) are read through their Value property. Every other field is assigned
		// as the field object itself. Keep this split in step with the SetValue calls in the other
		// constructor when a field's type changes.
		Value = new SpecimenContainerDetail
		{
			ExternalAccessionIdentifier = ExternalAccessionIdentifier,
			AccessionIdentifier = AccessionIdentifier,
			ContainerIdentifier = ContainerIdentifier,
			PrimaryContainerIdentifier = PrimaryContainerIdentifier,
			EquipmentContainerIdentifier = EquipmentContainerIdentifier,
			SpecimenSource = SpecimenSource,
			RegistrationDateTime = RegistrationDateTime,
			ContainerStatus = ContainerStatus,
			CarrierType = CarrierType,
			CarrierIdentifier = CarrierIdentifier,
			PositionInCarrier = PositionInCarrier.Value,
			TrayType = TrayType,
			TrayIdentifier = TrayIdentifier,
			PositionInTray = PositionInTray.Value,
			Location = Location,
			ContainerHeight = ContainerHeight,
			ContainerDiameter = ContainerDiameter,
			BarrierDelta = BarrierDelta,
			BottomDelta = BottomDelta,
			ContainerHeightDiameterDeltaUnits = ContainerHeightDiameterDeltaUnits,
			ContainerVolume = ContainerVolume,
			AvailableSpecimenVolume = AvailableSpecimenVolume,
			InitialSpecimenVolume = InitialSpecimenVolume,
			VolumeUnits = VolumeUnits,
			SeparatorType = SeparatorType,
			CapType = CapType,
			Additive = Additive,
			SpecimenComponent = SpecimenComponent,
			DilutionFactor = DilutionFactor,
			Treatment = Treatment,
			Temperature = Temperature,
			HemolysisIndex = HemolysisIndex,
			HemolysisIndexUnits = HemolysisIndexUnits,
			LipemiaIndex = LipemiaIndex,
			LipemiaIndexUnits = LipemiaIndexUnits,
			IcterusIndex = IcterusIndex,
			IcterusIndexUnits = IcterusIndexUnits,
			FibrinIndex = FibrinIndex,
			FibrinIndexUnits = FibrinIndexUnits,
			SystemInducedContaminants = SystemInducedContaminants,
			DrugInterference = DrugInterference,
			ArtificialBlood = ArtificialBlood,
			SpecialHandlingCode = SpecialHandlingCode,
			OtherEnvironmentalFactors = OtherEnvironmentalFactors,
			ContainerLength = ContainerLength,
			ContainerWidth = ContainerWidth,
			ContainerForm = ContainerForm,
			ContainerMaterial = ContainerMaterial,
			ContainerCommonName = ContainerCommonName
		};
	}
}
// ReSharper restore InconsistentNaming
