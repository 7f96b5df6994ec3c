/*
 * Models one patient-visit record as a data object. The patient class is required through the
 * constructor and is get-only. All remaining members are optional init-only properties that
 * default to null. Locations, doctors, identifiers and coded values are held as nested model
 * objects rather than text, and amounts as nullable doubles. The class does no conversion or
 * validation of its own.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class PatientVisit
{
    public string? SetIdPv1 { get; init; }

    /// <summary>
    /// Get-only and set only by the constructor, so unlike the init members it is fixed once the
    /// object exists.
    /// </summary>
    public CodedWithExceptions PatientClass { get; }

    /// <summary>
    /// Current, prior, temporary, pending and prior-temporary locations all share the
    /// PersonLocation type. Only the member a value is stored in gives it its meaning, so putting a
    /// location in the wrong member raises no type error.
    /// </summary>
    public PersonLocation? AssignedPatientLocation { get; init; }

    public CodedWithExceptions? AdmissionType { get; init; }

    public ExtendedCompositeIdWithCheckDigit? PreadmitNumber { get; init; }

    public PersonLocation? PriorPatientLocation { get; init; }

    /// <summary>
    /// Attending, referring, consulting and admitting doctors share one composite person type. As
    /// with locations, only the member chosen tells them apart.
    /// </summary>
    public ExtendedCompositeIdNumberAndNameForPersons? AttendingDoctor { get; init; }

    public ExtendedCompositeIdNumberAndNameForPersons? ReferringDoctor { get; init; }

    public ExtendedCompositeIdNumberAndNameForPersons? ConsultingDoctor { get; init; }

    public CodedWithExceptions? HospitalService { get; init; }

    public PersonLocation? TemporaryLocation { get; init; }

    public CodedWithExceptions? PreadmitTestIndicator { get; init; }

    public CodedWithExceptions? ReAdmissionIndicator { get; init; }

    public CodedWithExceptions? AdmitSource { get; init; }

    public CodedWithExceptions? AmbulatoryStatus { get; init; }

    public CodedWithExceptions? VipIndicator { get; init; }

    public ExtendedCompositeIdNumberAndNameForPersons? AdmittingDoctor { get; init; }

    public CodedWithExceptions? PatientType { get; init; }

    public ExtendedCompositeIdWithCheckDigit? VisitNumber { get; init; }

    public FinancialClass? FinancialClass { get; init; }

    public CodedWithExceptions? ChargePriceIndicator { get; init; }

    public CodedWithExceptions? CourtesyCode { get; init; }

    public CodedWithExceptions? CreditRating { get; init; }

    public CodedWithExceptions? ContractCode { get; init; }

    /// <summary>
    /// Contract, bad-debt and delete dates are DT values, while admit and discharge times below are
    /// DTM. The two types are distinct, so a value of one cannot be assigned to the other.
    /// </summary>
    public DT? ContractEffectiveDate { get; init; }

    /// <summary>
    /// Amounts and periods are nullable doubles, so null (not sent) stays distinct from 0.
    /// </summary>
    public double? ContractAmount { get; init; }

    public double? ContractPeriod { get; init; }

    public CodedWithExceptions? InterestCode { get; init; }

    public CodedWithExceptions? TransferToBadDebtCode { get; init; }

    public DT? TransferToBadDebtDate { get; init; }

    public CodedWithExceptions? BadDebtAgencyCode { get; init; }

    public double? BadDebtTransferAmount { get; init; }

    public double? BadDebtRecoveryAmount { get; init; }

    public CodedWithExceptions? DeleteAccountIndicator { get; init; }

    public DT? DeleteAccountDate { get; init; }

    public CodedWithExceptions? DischargeDisposition { get; init; }

    public DischargeToLocationAndDate? DischargedToLocation { get; init; }

    public CodedWithExceptions? DietType { get; init; }

    public CodedWithExceptions? ServicingFacility { get; init; }

    [Obsolete("Withdrawn as of v 2.7")]
    public string? BedStatus { get; init; }

    public CodedWithExceptions? AccountStatus { get; init; }

    public PersonLocation? PendingLocation { get; init; }

    public PersonLocation? PriorTemporaryLocation { get; init; }

    public DTM? AdmitDateTime { get; init; }

    public DTM? DischargeDateTime { get; init; }

    /// <summary>
    /// Balance and totals are stored as given. The class does not derive one from another; for
    /// example, the balance is not computed from charges minus payments.
    /// </summary>
    public double? CurrentPatientBalance { get; init; }

    public double? TotalCharges { get; init; }

    public double? TotalAdjustments { get; init; }

    public double? TotalPayments { get; init; }

    public ExtendedCompositeIdWithCheckDigit? AlternateVisitId { get; init; }

    public CodedWithExceptions? VisitIndicator { get; init; }

    [Obsolete("Withdrawn as of v 2.7")]
    public string? OtherHealthcareProvider { get; init; }

    public string? ServiceEpisodeDescription { get; init; }

    public ExtendedCompositeIdWithCheckDigit? ServiceEpisodeIdentifier { get; init; }

    /// <summary>
    /// Only the patient class is required; every other member is set by an initializer after this
    /// runs, and no null check is made.
    /// </summary>
    public PatientVisit(CodedWithExceptions patientClass)
    {
        PatientClass = patientClass;
    }
}
