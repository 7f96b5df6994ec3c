/*
 * Models one specimen record. The specimen type is required through the constructor and is
 * get-only; every other member is an optional init-only property left null unless set. Source,
 * collection, condition, handling and container details are coded values, and amounts use
 * CompositeQuantityWithUnits. Collection time is a DateTimeRange, while the other times are single
 * DTM values.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class Specimen
{
    public string? SetId { get; init; }
    /// <summary>
    /// Identifier and parent ids share the EntityIdentifierPair type, so only the member chosen
    /// tells which is which.
    /// </summary>
    public EntityIdentifierPair? SpecimenIdentifier { get; init; }
    public EntityIdentifierPair? SpecimenParentIds { get; init; }
    public CodedWithExceptions SpecimenType { get; }
    public CodedWithExceptions? SpecimenTypeModifier { get; init; }
    public CodedWithExceptions? SpecimenAdditives { get; init; }
    public CodedWithExceptions? SpecimenCollectionMethod { get; init; }
    public CodedWithExceptions? SpecimenSourceSite { get; init; }
    public CodedWithExceptions? SpecimenSourceSiteModifier { get; init; }
    public CodedWithExceptions? SpecimenCollectionSite { get; init; }
    public CodedWithExceptions? SpecimenRole { get; init; }
    public CompositeQuantityWithUnits? SpecimenCollectionAmount { get; init; }
    /// <summary>
    /// Counts are nullable doubles, so null means not given and a count of 3 is held as 3.0.
    /// </summary>
    public double? GroupedSpecimenCount { get; init; }
    public string? SpecimenDescription { get; init; }
    public CodedWithExceptions? SpecimenHandlingCode { get; init; }
    public CodedWithExceptions? SpecimenRiskCode { get; init; }
    public DateTimeRange? SpecimenCollectionDateTime { get; init; }
    public DTM? SpecimenReceivedDateTime { get; init; }
    public DTM? SpecimenExpirationDateTime { get; init; }
    public string? SpecimenAvailability { get; init; }
    public CodedWithExceptions? SpecimenRejectReason { get; init; }
    public CodedWithExceptions? SpecimenQuality { get; init; }
    public CodedWithExceptions? SpecimenAppropriateness { get; init; }
    public CodedWithExceptions? SpecimenCondition { get; init; }
    /// <summary>
    /// Kept apart from the collection amount; neither is updated from the other.
    /// </summary>
    public CompositeQuantityWithUnits? SpecimenCurrentQuantity { get; init; }
    public double? NumberOfSpecimenContainers { get; init; }
    public CodedWithExceptions? ContainerType { get; init; }
    public CodedWithExceptions? ContainerCondition { get; init; }
    public CodedWithExceptions? SpecimenChildRole { get; init; }
    public ExtendedCompositeIdWithCheckDigit? AccessionId { get; init; }
    public ExtendedCompositeIdWithCheckDigit? OtherSpecimenId { get; init; }
    public EntityIdentifier? ShipmentId { get; init; }
    public DTM? CultureStartDateTime { get; init; }
    public DTM? CultureFinalDateTime { get; init; }
    public string? ActionCode { get; init; }

    /// <summary>
    /// Only the specimen type is required here; everything else comes from an object initializer,
    /// and no null check is made.
    /// </summary>
    public Specimen(CodedWithExceptions specimenType)
    {
        SpecimenType = specimenType;
    }
}
