/*
 * Models an OBR observation request with one constructor-fixed part; every other property is
 * optional and init-only. Several fields are plain strings even where nearby fields use structured
 * types, such as DTM for dates and the person composite for collectors. Those strings are carried
 * without parsing or checking.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// OBR: the universal service identifier is required and fixed at construction.
/// </summary>
public class ObservationRequest
{
    public string SetId { get; init; }
    public EntityIdentifier PlacerOrderNumber { get; init; }
    public EntityIdentifier FillerOrderNumber { get; init; }
    public CodedWithExceptions UniversalServiceIdentifier { get; }
    /// <summary>
    /// Kept but marked obsolete, so reading or setting it raises a build warning.
    /// ObservationDateTime is a separate property.
    /// </summary>
    [Obsolete("Withdrawn as of v2.7")]
    public string Priority { get; init; }
    [Obsolete("Withdrawn as of v2.7")]
    public string RequestedDateTime { get; init; }
    public DTM ObservationDateTime { get; init; }
    public DTM ObservationEndDateTime { get; init; }
    public CompositeQuantityWithUnits CollectionVolume { get; init; }
    public ExtendedCompositeIdNumberAndNameForPersons CollectorIdentifier { get; init; }
    public string SpecimenActionCode { get; init; }
    public CodedWithExceptions DangerCode { get; init; }
    public CodedWithExceptions RelevantClinicalInformation { get; init; }
    /// <summary>
    /// Held as a string, unlike the DTM date fields around it, so its format is not checked.
    /// </summary>
    public string SpecimenReceivedDateTime { get; init; }
    public string SpecimenSource { get; init; }
    /// <summary>
    /// The ordering provider is a plain string rather than the person composite used by
    /// CollectorIdentifier.
    /// </summary>
    public string OrderingProvider { get; init; }
    public ExtendedTelecommunicationNumber OrderCallbackPhoneNumber { get; init; }
    public string PlacerField1 { get; init; }
    public string PlacerField2 { get; init; }
    public string FillerField1 { get; init; }
    public string FillerField2 { get; init; }
    public DTM ResultsRptStatusChngDateTime { get; init; }
    public MoneyAndChargeCode ChargeToPractice { get; init; }
    public string DiagnosticServSectId { get; init; }
    public string ResultStatus { get; init; }
    /// <summary>
    /// ParentResultLink takes its parent observation identifier in its constructor, so setting this
    /// property means supplying that identifier.
    /// </summary>
    public ParentResultLink ParentResult { get; init; }
    public string QuantityTiming { get; init; }
    public string ResultCopiesTo { get; init; }
    public EntityIdentifierPair ParentResultsObservationIdentifier { get; init; }
    public string TransportationMode { get; init; }
    public CodedWithExceptions ReasonForStudy { get; init; }
    public string PrincipalResultInterpreter { get; init; }
    public string AssistantResultInterpreter { get; init; }
    public string Technician { get; init; }
    public string Transcriptionist { get; init; }
    public DTM ScheduledDateTime { get; init; }
    /// <summary>
    /// Null means the count was not stated. A value that is set is not checked to be whole or
    /// positive.
    /// </summary>
    public decimal? NumberOfSampleContainers { get; init; }
    public CodedWithExceptions TransportLogisticsOfCollectedSample { get; init; }
    public CodedWithExceptions CollectorsComment { get; init; }
    public CodedWithExceptions TransportArrangementResponsibility { get; init; }
    public string TransportArranged { get; init; }
    public string EscortRequired { get; init; }
    public CodedWithExceptions PlannedPatientTransportComment { get; init; }
    public CodedWithNoExceptions ProcedureCode { get; init; }
    public CodedWithNoExceptions ProcedureCodeModifier { get; init; }
    public CodedWithExceptions PlacerSupplementalServiceInformation { get; init; }
    public CodedWithExceptions FillerSupplementalServiceInformation { get; init; }
    public CodedWithExceptions MedicallyNecessaryDuplicateProcedureReason { get; init; }
    public CodedWithExceptions ResultHandling { get; init; }
    public string ParentUniversalServiceIdentifier { get; init; }
    public EntityIdentifier ObservationGroupId { get; init; }
    public EntityIdentifier ParentObservationGroupId { get; init; }
    public ExtendedCompositeIdWithCheckDigit AlternatePlacerOrderNumber { get; init; }
    public EntityIdentifierPair ParentOrder { get; init; }
    public string ActionCode { get; init; }

    /// <summary>
    /// Stores the required identifier as given; a null argument is not rejected.
    /// </summary>
    public ObservationRequest(CodedWithExceptions universalServiceIdentifier)
        => UniversalServiceIdentifier = universalServiceIdentifier;
}
