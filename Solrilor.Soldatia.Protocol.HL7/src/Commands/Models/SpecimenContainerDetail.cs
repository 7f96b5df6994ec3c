/*
 * Describes one specimen container with no constructor and no required member. Identifiers,
 * carrier and tray placement, measurements, volumes and interference indices are all optional
 * init-only values. Measurements are bare doubles whose units live in separate coded members, so
 * each number must be read together with its units member.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class SpecimenContainerDetail
{
    public EntityIdentifier? ExternalAccessionIdentifier { get; init; }
    public EntityIdentifier? AccessionIdentifier { get; init; }
    public EntityIdentifier? ContainerIdentifier { get; init; }
    public EntityIdentifier? PrimaryContainerIdentifier { get; init; }
    public EntityIdentifier? EquipmentContainerIdentifier { get; init; }
    [Obsolete("Withdrawn as of v2.7")]
    public string? SpecimenSource { get; init; }
    public DTM? RegistrationDateTime { get; init; }
    public CodedWithExceptions? ContainerStatus { get; init; }
    public CodedWithExceptions? CarrierType { get; init; }
    public EntityIdentifier? CarrierIdentifier { get; init; }
    /// <summary>
    /// Positions are decimal arrays whose length is not fixed here. The array reference given in
    /// the initializer is kept, so later changes to that array show through.
    /// </summary>
    public decimal[]? PositionInCarrier { get; init; }
    public CodedWithExceptions? TrayType { get; init; }
    public EntityIdentifier? TrayIdentifier { get; init; }
    public decimal[]? PositionInTray { get; init; }
    public CodedWithExceptions? Location { get; init; }
    /// <summary>
    /// Height, diameter and both deltas share the one units member
    /// ContainerHeightDiameterDeltaUnits, so all four must be in the same unit, e.g. 75 and 13 with
    /// millimetres.
    /// </summary>
    public double? ContainerHeight { get; init; }
    public double? ContainerDiameter { get; init; }
    public double? BarrierDelta { get; init; }
    public double? BottomDelta { get; init; }
    public CodedWithExceptions? ContainerHeightDiameterDeltaUnits { get; init; }
    /// <summary>
    /// The three volumes likewise share the single VolumeUnits member.
    /// </summary>
    public double? ContainerVolume { get; init; }
    public double? AvailableSpecimenVolume { get; init; }
    public double? InitialSpecimenVolume { get; init; }
    public CodedWithExceptions? VolumeUnits { get; init; }
    public CodedWithExceptions? SeparatorType { get; init; }
    public CodedWithExceptions? CapType { get; init; }
    public CodedWithExceptions? Additive { get; init; }
    public CodedWithExceptions? SpecimenComponent { get; init; }
    /// <summary>
    /// Dilution and temperature use StructuredNumeric, so they can carry a comparator or a range,
    /// e.g. Comparator "&lt;" with Num1 2.
    /// </summary>
    public StructuredNumeric? DilutionFactor { get; init; }
    public CodedWithExceptions? Treatment { get; init; }
    public StructuredNumeric? Temperature { get; init; }
    /// <summary>
    /// Each index is followed by its own units member; the index value is meaningless without it.
    /// </summary>
    public double? HemolysisIndex { get; init; }
    public CodedWithExceptions? HemolysisIndexUnits { get; init; }
    public double? LipemiaIndex { get; init; }
    public CodedWithExceptions? LipemiaIndexUnits { get; init; }
    public double? IcterusIndex { get; init; }
    public CodedWithExceptions? IcterusIndexUnits { get; init; }
    public double? FibrinIndex { get; init; }
    public CodedWithExceptions? FibrinIndexUnits { get; init; }
    public CodedWithExceptions? SystemInducedContaminants { get; init; }
    public CodedWithExceptions? DrugInterference { get; init; }
    public CodedWithExceptions? ArtificialBlood { get; init; }
    public CodedWithExceptions? SpecialHandlingCode { get; init; }
    public CodedWithExceptions? OtherEnvironmentalFactors { get; init; }
    public CompositeQuantityWithUnits? ContainerLength { get; init; }
    public CompositeQuantityWithUnits? ContainerWidth { get; init; }
    public CodedWithExceptions? ContainerForm { get; init; }
    public CodedWithExceptions? ContainerMaterial { get; init; }
    public CodedWithExceptions? ContainerCommonName { get; init; }
}
