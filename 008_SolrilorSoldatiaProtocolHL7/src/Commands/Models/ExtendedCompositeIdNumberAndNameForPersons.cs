namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// XCN: a person with an identifier. Every component is optional.
/// </summary>
public class ExtendedCompositeIdNumberAndNameForPersons
{
    public string PersonIdentifier { get; init; }
    public FamilyName FamilyName { get; init; }
    public string GivenName { get; init; }
    public string SecondAndFurtherGivenNamesOrInitialsThereof { get; init; }
    public string Suffix { get; init; }
    public string Prefix { get; init; }
    public string Degree { get; init; }
    public CodedWithExceptions SourceTable { get; init; }
    public HierarchicDesignator AssigningAuthority { get; init; }
    public string NameTypeCode { get; init; }
    public string IdentifierCheckDigit { get; init; }
    public string CheckDigitScheme { get; init; }
    public string IdentifierTypeCode { get; init; }
    public HierarchicDesignator AssigningFacility { get; init; }
    public string NameRepresentationCode { get; init; }
    public CodedWithExceptions NameContext { get; init; }
    public string NameValidityRange { get; init; }
    public string NameAssemblyOrder { get; init; }
    public DTM EffectiveDate { get; init; }
    public DTM ExpirationDate { get; init; }
    public string ProfessionalSuffix { get; init; }
    public CodedWithExceptions AssigningJurisdiction { get; init; }
    public CodedWithExceptions AssigningAgencyOrDepartment { get; init; }
    public string SecurityCheck { get; init; }
    public string SecurityCheckScheme { get; init; }
}

/// <summary>
/// CX: the id number and identifier type code are fixed at construction.
/// </summary>
public class ExtendedCompositeIdWithCheckDigit
{
    public string IdNumber { get; }
    public string IdentifierCheckDigit { get; init; }
    public string CheckDigitScheme { get; init; }
    public HierarchicDesignator AssigningAuthority { get; init; }
    public string IdentifierTypeCode { get; }
    public HierarchicDesignator AssigningFacility { get; init; }
    public DT EffectiveDate { get; init; }
    public DT ExpirationDate { get; init; }
    public CodedWithExceptions AssigningJurisdiction { get; init; }
    public CodedWithExceptions AssigningAgencyOrDepartment { get; init; }
    public string SecurityCheck { get; init; }
    public string SecurityCheckScheme { get; init; }

    public ExtendedCompositeIdWithCheckDigit(string idNumber, string identifierTypeCode)
        => (IdNumber, IdentifierTypeCode) = (idNumber, identifierTypeCode);
}

/// <summary>
/// XON: an organization. Component 1 (organization name) is held as StreetAddress.
/// </summary>
public class ExtendedCompositeNameAndIdentificationNumberForOrganizations
{
    public string StreetAddress { get; init; }
    public CodedWithExceptions OrganizationNameTypeCode { get; init; }
    public string IdNumber { get; init; }
    public string IdentifierCheckDigit { get; init; }
    public string CheckDigitScheme { get; init; }
    public HierarchicDesignator AssigningAuthority { get; init; }
    public string IdentifierTypeCode { get; init; }
    public HierarchicDesignator AssigningFacility { get; init; }
    public string NameRepresentationCode { get; init; }
    public string OrganizationIdentifier { get; init; }
}

/// <summary>
/// XPN: the family name is required and fixed at construction.
/// </summary>
public class ExtendedPersonName
{
    public FamilyName FamilyName { get; }
    public string GivenName { get; init; }
    public string SecondAndFurtherGivenNamesOrInitialsThereof { get; init; }
    public string Suffix { get; init; }
    public string Prefix { get; init; }
    public string Degree { get; init; }
    public string NameTypeCode { get; init; }
    public string NameRepresentationCode { get; init; }
    public CodedWithExceptions NameContext { get; init; }
    public string NameValidityRange { get; init; }
    public string NameAssemblyOrder { get; init; }
    public DTM EffectiveDate { get; init; }
    public DTM ExpirationDate { get; init; }
    public string ProfessionalSuffix { get; init; }
    public string CalledBy { get; init; }

    public ExtendedPersonName(FamilyName familyName) => FamilyName = familyName;
}

/// <summary>
/// XTN: the equipment type is fixed at construction.
/// </summary>
public class ExtendedTelecommunicationNumber
{
    public string TelephoneNumber { get; init; }
    public string TelecommunicationUseCode { get; init; }
    public string TelecommunicationEquipmentType { get; }
    public string CommunicationAddress { get; init; }
    public string CountryCode { get; init; }
    public string AreaCityCode { get; init; }
    public string LocalNumber { get; init; }
    public string Extension { get; init; }
    public string AnyText { get; init; }
    public string ExtensionPrefix { get; init; }
    public string SpeedDialCode { get; init; }
    public string UnformattedTelephoneNumber { get; init; }
    public DTM EffectiveStartDate { get; init; }
    public DTM ExpirationDate { get; init; }
    public CodedWithExceptions ExpirationReason { get; init; }
    public CodedWithExceptions ProtectionCode { get; init; }
    public EntityIdentifier SharedTelecommunicationIdentifier { get; init; }
    public decimal? PreferenceOrder { get; init; }

    public ExtendedTelecommunicationNumber(string telecommunicationEquipmentType)
        => TelecommunicationEquipmentType = telecommunicationEquipmentType;
}

/// <summary>
/// FN: the surname is required and fixed at construction.
/// </summary>
public class FamilyName
{
    public string Surname { get; }
    public string OwnSurnamePrefix { get; init; }
    public string OwnSurname { get; init; }
    public string SurnamePrefixFromPartnerSpouse { get; init; }
    public string SurnameFromPartnerSpouse { get; init; }

    public FamilyName(string surname) => Surname = surname;
}

public class FinancialClass
{
    public CodedWithExceptions FinancialClassCode { get; }
    public DTM EffectiveDate { get; init; }

    public FinancialClass(CodedWithExceptions financialClassCode) => FinancialClassCode = financialClassCode;
}

/// <summary>
/// FT1: transaction date, type and code are required and fixed at construction.
/// </summary>
public class FinancialTransaction
{
    public string SetIdFt1 { get; init; }
    public ExtendedCompositeIdWithCheckDigit TransactionId { get; init; }
    public string TransactionBatchId { get; init; }
    public DateTimeRange TransactionDate { get; }
    public DTM TransactionPostingDate { get; init; }
    public CodedWithExceptions TransactionType { get; }
    public CodedWithExceptions TransactionCode { get; }
    public string TransactionDescription { get; init; }
    public string TransactionDescriptionAlt { get; init; }
    public decimal? TransactionQuantity { get; init; }
    public CompositePrice TransactionAmountExtended { get; init; }
    public CompositePrice TransactionAmountUnit { get; init; }
    public CodedWithExceptions DepartmentCode { get; init; }
    public CodedWithExceptions HealthPlanId { get; init; }
    public CompositePrice InsuranceAmount { get; init; }
    public PersonLocation AssignedPatientLocation { get; init; }
    public CodedWithExceptions FeeSchedule { get; init; }
    public CodedWithExceptions PatientType { get; init; }
    public CodedWithExceptions DiagnosisCodeFt1 { get; init; }
    public ExtendedCompositeIdNumberAndNameForPersons PerformedByCode { get; init; }
    public ExtendedCompositeIdNumberAndNameForPersons OrderedByCode { get; init; }
    public CompositePrice UnitCost { get; init; }
    public EntityIdentifier FillerOrderNumber { get; init; }
    public ExtendedCompositeIdNumberAndNameForPersons EnteredByCode { get; init; }
    public CodedWithNoExceptions ProcedureCode { get; init; }
    public CodedWithNoExceptions ProcedureCodeModifier { get; init; }
    public CodedWithExceptions AdvancedBeneficiaryNoticeCode { get; init; }
    public CodedWithExceptions MedicallyNecessaryDuplicateProcedureReason { get; init; }
    public CodedWithExceptions NDCCode { get; init; }
    public ExtendedCompositeIdWithCheckDigit PaymentReferenceId { get; init; }
    public string TransactionReferenceKey { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations PerformingFacility { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations OrderingFacility { get; init; }
    public CodedWithExceptions ItemNumber { get; init; }
    public string ModelNumber { get; init; }
    public CodedWithExceptions SpecialProcessingCode { get; init; }
    public CodedWithExceptions ClinicCode { get; init; }
    public ExtendedCompositeIdWithCheckDigit ReferralNumber { get; init; }
    public ExtendedCompositeIdWithCheckDigit AuthorizationNumber { get; init; }
    public CodedWithExceptions ServiceProviderTaxonomyCode { get; init; }
    public CodedWithExceptions RevenueCode { get; init; }
    public string PrescriptionNumber { get; init; }
    public CompositeQuantityWithUnits NDCQtyAndUOM { get; init; }
    public CodedWithExceptions DMECertificateOfMedicalNecessityTransmissionCode { get; init; }
    public CodedWithExceptions DMECertificationTypeCode { get; init; }
    public decimal? DMEDurationValue { get; init; }
    public DT DMECertificationRevisionDate { get; init; }
    public DT DMEInitialCertificationDate { get; init; }
    public DT DMELastCertificationDate { get; init; }
    public decimal? DMELengthOfMedicalNecessityDays { get; init; }
    public Money DMERentalPrice { get; init; }
    public Money DMEPurchasePrice { get; init; }
    public CodedWithExceptions DMEFrequencyCode { get; init; }
    public string DMECertificationConditionIndicator { get; init; }
    public CodedWithExceptions DMEConditionIndicatorCode { get; init; }
    public CodedWithExceptions ServiceReasonCode { get; init; }

    public FinancialTransaction(DateTimeRange transactionDate, CodedWithExceptions transactionType, CodedWithExceptions transactionCode)
        => (TransactionDate, TransactionType, TransactionCode) = (transactionDate, transactionType, transactionCode);
}

public class GeneralTimingSpecification
{
    public string Value { get; init; }
}

public class HierarchicDesignator
{
    public string NamespaceId { get; init; }
    public string UniversalId { get; init; }
    public string UniversalIdType { get; init; }
}

/// <summary>
/// MSA: the acknowledgment code and the acknowledged control id are fixed at construction.
/// </summary>
public class MessageAcknowledgment
{
    public Constants.MessageStatus AcknowledgmentCode { get; }
    public string MessageControlId { get; }
    public string TextMessage { get; init; }
    public int? ExpectedSequenceNumber { get; init; }
    public string DelayedAcknowledgmentType { get; init; }
    public string ErrorCondition { get; init; }
    public int? MessageWaitingNumber { get; init; }
    public string MessageWaitingPriority { get; init; }

    public MessageAcknowledgment(Constants.MessageStatus acknowledgmentCode, string messageControlId)
        => (AcknowledgmentCode, MessageControlId) = (acknowledgmentCode, messageControlId);
}

/// <summary>
/// MSH: the six required fields are fixed at construction.
/// </summary>
public class MessageHeader
{
    /// <summary>
    /// Header of the in-process events that never go on the wire.
    /// </summary>
    public static MessageHeader AbstractEmpty { get; } = new(string.Empty, new DTM(), new MessageType(default, default, default),
        string.Empty, new ProcessingType(string.Empty), new VersionIdentifier(string.Empty));

    public string EncodingCharacters { get; }
    public HierarchicDesignator SendingApplication { get; init; }
    public HierarchicDesignator SendingFacility { get; init; }
    public HierarchicDesignator ReceivingApplication { get; init; }
    public HierarchicDesignator ReceivingFacility { get; init; }
    public DTM DateTimeOfMessage { get; }
    public string Security { get; init; }
    public MessageType MessageType { get; }
    public string MessageControlId { get; }
    public ProcessingType ProcessingId { get; }
    public VersionIdentifier VersionId { get; }
    public int? SequenceNumber { get; init; }
    public string ContinuationPointer { get; init; }
    public Constants.AcceptApplicationAcknowledgmentCondition? AcceptAcknowledgmentType { get; init; }
    public Constants.AcceptApplicationAcknowledgmentCondition? ApplicationAcknowledgmentType { get; init; }
    public string CountryCode { get; init; }
    public string CharacterSet { get; init; }
    public CodedWithExceptions PrincipalLanguageOfMessage { get; init; }
    public string AlternateCharacterSetHandlingScheme { get; init; }
    public EntityIdentifier MessageProfileIdentifier { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations SendingResponsibleOrganization { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations ReceivingResponsibleOrganization { get; init; }
    public HierarchicDesignator SendingNetworkAddress { get; init; }
    public HierarchicDesignator ReceivingNetworkAddress { get; init; }
    public CodedWithExceptions SecurityClassificationTag { get; init; }
    public CodedWithExceptions SecurityHandlingInstructions { get; init; }
    public string SpecialAccessRestrictionInstructions { get; init; }

    public MessageHeader(string encodingCharacters, DTM dateTimeOfMessage, MessageType messageType, string messageControlId,
        ProcessingType processingId, VersionIdentifier versionId)
        => (EncodingCharacters, DateTimeOfMessage, MessageType, MessageControlId, ProcessingId, VersionId)
            = (encodingCharacters, dateTimeOfMessage, messageType, messageControlId, processingId, versionId);
}

/// <summary>
/// ERL: segment id and sequence are fixed at construction.
/// </summary>
public class MessageLocation
{
    public string SegmentId { get; }
    public string SegmentSequence { get; }
    public string FieldPosition { get; init; }
    public string FieldRepetition { get; init; }
    public string ComponentNumber { get; init; }
    public string SubComponentNumber { get; init; }

    public MessageLocation(string segmentId, string segmentSequence)
        => (SegmentId, SegmentSequence) = (segmentId, segmentSequence);
}

/// <summary>
/// MSG: message code, trigger event and structure, as the Constants enums.
/// </summary>
public class MessageType
{
    public Constants.MessageType MessageCode { get; }
    public Constants.EventType TriggerEvent { get; }
    public Constants.MessageStructure MessageStructure { get; }

    public MessageType(Constants.MessageType messageCode, Constants.EventType triggerEvent, Constants.MessageStructure messageStructure)
        => (MessageCode, TriggerEvent, MessageStructure) = (messageCode, triggerEvent, messageStructure);
}

public class Money
{
    public decimal? Quantity { get; init; }
    public string Denomination { get; init; }
}

public class MoneyAndChargeCode
{
    public Money MonetaryAmount { get; init; }
    public CodedWithExceptions ChargeCode { get; init; }
}

/// <summary>
/// NTE: every part is optional.
/// </summary>
public class NotesAndComments
{
    public string SetIdNte { get; init; }
    public string SourceOfComment { get; init; }
    public string Comment { get; init; }
    public CodedWithExceptions CommentType { get; init; }
    public ExtendedCompositeIdNumberAndNameForPersons EnteredBy { get; init; }
    public DTM EnteredDateTime { get; init; }
    public DTM EffectiveStartDate { get; init; }
    public DTM ExpirationDate { get; init; }
    public CodedWithExceptions CodedComment { get; init; }
}

public class ObservationGrouper
{
    public string OriginalSubIdentifier { get; init; }
    public decimal? Group { get; init; }
    public decimal? Sequence { get; init; }
    public string Identifier { get; init; }
}

/// <summary>
/// OBR: the universal service identifier is required and fixed at construction.
/// </summary>
public class ObservationRequest
{
    public string SetId { get; init; }
    public EntityIdentifier PlacerOrderNumber { get; init; }
    public EntityIdentifier FillerOrderNumber { get; init; }
    public CodedWithExceptions UniversalServiceIdentifier { get; }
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
    public string SpecimenReceivedDateTime { get; init; }
    public string SpecimenSource { get; init; }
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

    public ObservationRequest(CodedWithExceptions universalServiceIdentifier)
        => UniversalServiceIdentifier = universalServiceIdentifier;
}

/// <summary>
/// OBX: the observation identifier and result status are required.
/// </summary>
public record ObservationResult(CodedWithExceptions ObservationIdentifier, string ObservationResultStatus)
{
    public string SetId { get; init; }
    public string ValueType { get; init; }
    public ObservationGrouper ObservationSubId { get; init; }
    public string ObservationValue { get; init; }
    public CodedWithExceptions Units { get; init; }
    public string ReferenceRange { get; init; }
    public CodedWithExceptions InterpretationCodes { get; init; }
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

public class ParentResultLink
{
    public CodedWithExceptions ParentObservationIdentifier { get; }
    public string ParentObservationSubIdentifier { get; init; }
    public string ParentObservationValueDescriptor { get; init; }

    public ParentResultLink(CodedWithExceptions parentObservationIdentifier)
        => ParentObservationIdentifier = parentObservationIdentifier;
}

/// <summary>
/// PD1: every part is optional.
/// </summary>
public class PatientAdditionalDemographic
{
    public CodedWithExceptions LivingDependency { get; init; }
    public CodedWithExceptions LivingArrangement { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations PatientPrimaryFacility { get; init; }
    public string PatientPrimaryCareProviderNameAndIdNo { get; init; }
    public CodedWithExceptions StudentIndicator { get; init; }
    public CodedWithExceptions Handicap { get; init; }
    public CodedWithExceptions LivingWillCode { get; init; }
    public CodedWithExceptions OrganDonorCode { get; init; }
    public string SeparateBill { get; init; }
    public ExtendedCompositeIdWithCheckDigit DuplicatePatient { get; init; }
    public CodedWithExceptions PublicityCode { get; init; }
    public string ProtectionIndicator { get; init; }
    public DT ProtectionIndicatorEffectiveDate { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations PlaceOfWorship { get; init; }
    public CodedWithExceptions AdvanceDirectiveCode { get; init; }
    public CodedWithExceptions ImmunizationRegistryStatus { get; init; }
    public DT ImmunizationRegistryStatusEffectiveDate { get; init; }
    public DT PublicityCodeEffectiveDate { get; init; }
    public CodedWithExceptions MilitaryBranch { get; init; }
    public CodedWithExceptions MilitaryRankGrade { get; init; }
    public CodedWithExceptions MilitaryStatus { get; init; }
    public DT AdvanceDirectiveLastVerifiedDate { get; init; }
    public DT RetirementDate { get; init; }
}
