/*
 * Holds optional additional visit details as a data object with no constructor and no required
 * member. A bare new PatientVisitAdditionalInformation() is therefore valid, with every property
 * starting null. Each value is set once through an object initializer and cannot change
 * afterwards. Coded answers use CodedWithExceptions, dates use DT or DTM, and flags and free text
 * stay as strings.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class PatientVisitAdditionalInformation
{
    public PersonLocation? PriorPendingLocation { get; init; }

    public CodedWithExceptions? AccommodationCode { get; init; }

    public CodedWithExceptions? AdmitReason { get; init; }

    public CodedWithExceptions? TransferReason { get; init; }

    /// <summary>
    /// Valuables and their location are independent strings; nothing links them or requires one
    /// when the other is set.
    /// </summary>
    public string? PatientValuables { get; init; }

    public string? PatientValuablesLocation { get; init; }

    public CodedWithExceptions? VisitUserCode { get; init; }

    public DTM? ExpectedAdmitDateTime { get; init; }

    public DTM? ExpectedDischargeDateTime { get; init; }

    /// <summary>
    /// Stay lengths are nullable doubles, so null (not sent) differs from 0. No relation between
    /// the estimated and actual lengths is enforced.
    /// </summary>
    public double? EstimatedLengthOfInpatientStay { get; init; }

    public double? ActualLengthOfInpatientStay { get; init; }

    public string? VisitDescription { get; init; }

    public ExtendedCompositeIdNumberAndNameForPersons? ReferralSourceCode { get; init; }

    public DT? PreviousServiceDate { get; init; }

    /// <summary>
    /// Indicator members are plain strings rather than booleans, so whatever code arrives,
    /// including empty text, is kept unchanged.
    /// </summary>
    public string? EmploymentIllnessRelatedIndicator { get; init; }

    public CodedWithExceptions? PurgeStatusCode { get; init; }

    public DT? PurgeStatusDate { get; init; }

    public CodedWithExceptions? SpecialProgramCode { get; init; }

    public string? RetentionIndicator { get; init; }

    /// <summary>
    /// Stored as a double, so an expected count of 2 is held as 2.0.
    /// </summary>
    public double? ExpectedNumberOfInsurancePlans { get; init; }

    public CodedWithExceptions? VisitPublicityCode { get; init; }

    public string? VisitProtectionIndicator { get; init; }

    public ExtendedCompositeNameAndIdentificationNumberForOrganizations? ClinicOrganizationName { get; init; }

    public CodedWithExceptions? PatientStatusCode { get; init; }

    public CodedWithExceptions? VisitPriorityCode { get; init; }

    public DT? PreviousTreatmentDate { get; init; }

    public CodedWithExceptions? ExpectedDischargeDisposition { get; init; }

    public DT? SignatureOnFileDate { get; init; }

    public DT? FirstSimilarIllnessDate { get; init; }

    public CodedWithExceptions? PatientChargeAdjustmentCode { get; init; }

    public CodedWithExceptions? RecurringServiceCode { get; init; }

    public string? BillingMediaCode { get; init; }

    public DTM? ExpectedSurgeryDateAndTime { get; init; }

    public string? MilitaryPartnershipCode { get; init; }

    public string? MilitaryNonAvailabilityCode { get; init; }

    public string? NewbornBabyIndicator { get; init; }

    public string? BabyDetainedIndicator { get; init; }

    public CodedWithExceptions? ModeOfArrivalCode { get; init; }

    public CodedWithExceptions? RecreationalDrugUseCode { get; init; }

    public CodedWithExceptions? AdmissionLevelOfCareCode { get; init; }

    public CodedWithExceptions? PrecautionCode { get; init; }

    public CodedWithExceptions? PatientConditionCode { get; init; }

    public CodedWithExceptions? LivingWillCode { get; init; }

    public CodedWithExceptions? OrganDonorCode { get; init; }

    public CodedWithExceptions? DirectiveCode { get; init; }

    /// <summary>
    /// Dates that go with a status code, such as purge and patient status, are separate members.
    /// Setting one neither sets nor clears the other.
    /// </summary>
    public DT? PatientStatusEffectiveDate { get; init; }

    public DTM? ExpectedLOAReturnDateTime { get; init; }

    public DTM? ExpectedPreadmissionTestingDateTime { get; init; }

    public CodedWithExceptions? NotifyClergyCode { get; init; }

    public DT? AdvanceDirectiveLastVerifiedDate { get; init; }
}
