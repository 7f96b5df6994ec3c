/*
 * Holds an OBX observation result as a record with two positional required parts and optional
 * init-only properties. As a record, it compares by value across all its properties, using each
 * property type's own Equals. A changed copy is made with a with-expression instead of by
 * mutation.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// OBX: the observation identifier and result status are required.
/// </summary>
public record ObservationResult(CodedWithExceptions ObservationIdentifier, string ObservationResultStatus)
{
    public string SetId { get; init; }
    public string ValueType { get; init; }
    public ObservationGrouper ObservationSubId { get; init; }
    /// <summary>
    /// The value is always a string, and ValueType tells how to read it. Nothing here checks that
    /// the two agree.
    /// </summary>
    public string ObservationValue { get; init; }
    public CodedWithExceptions Units { get; init; }
    public string ReferenceRange { get; init; }
    public CodedWithExceptions InterpretationCodes { get; init; }
    /// <summary>
    /// Uses double? while the numeric fields of the other models here use decimal?; null means not
    /// given.
    /// </summary>
    public double? Probability { get; init; }
    public string NatureOfAbnormalTest { get; init; }
    public DTM EffectiveDateOfReferenceRange { get; init; }
    public string UserDefinedAccessChecks { get; init; }
    public DTM DateTimeOfTheObservation { get; init; }
    public CodedWithExceptions ProducersId { get; init; }
    public ExtendedCompositeIdNumberAndNameForPersons ResponsibleObserver { get; init; }
    public CodedWithExceptions ObservationMethod { get; init; }
    public EntityIdentifier EquipmentInstanceIdentifier { get; init; }
    public DTM DateTimeOfTheAnalysis { get; init; }
    public CodedWithExceptions ObservationSite { get; init; }
    public EntityIdentifier ObservationInstanceIdentifier { get; init; }
    public CodedWithNoExceptions MoodCode { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations PerformingOrganizationName { get; init; }
    public ExtendedAddress PerformingOrganizationAddress { get; init; }
    public ExtendedCompositeIdNumberAndNameForPersons PerformingOrganizationMedicalDirector { get; init; }
    public string PatientResultsReleaseCategory { get; init; }
    public CodedWithExceptions RootCause { get; init; }
    public CodedWithExceptions LocalProcessControl { get; init; }
    public string ObservationType { get; init; }
    public string ObservationSubType { get; init; }
    public string ActionCode { get; init; }
    public CodedWithExceptions ObservationValueAbsentReason { get; init; }
    public EntityIdentifierPair ObservationRelatedSpecimenIdentifier { get; init; }
}
