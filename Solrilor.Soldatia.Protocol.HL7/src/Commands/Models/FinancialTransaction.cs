/*
 * Represents an FT1 financial transaction. Three parts are set through the constructor and cannot
 * change afterwards. Every other property is init-only and stays null unless an object initializer
 * sets it. Amounts reuse CompositePrice and identifiers reuse ExtendedCompositeIdWithCheckDigit.
 * The person and organization composites record who performed, ordered or entered the transaction
 * and where.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// FT1: transaction date, type and code are required and fixed at construction.
/// </summary>
public class FinancialTransaction
{
    /// <summary>
    /// The set id is kept as a string, so no numeric range or sequence is checked here.
    /// </summary>
    public string SetIdFt1 { get; init; }
    public ExtendedCompositeIdWithCheckDigit TransactionId { get; init; }
    public string TransactionBatchId { get; init; }
    public DateTimeRange TransactionDate { get; }
    public DTM TransactionPostingDate { get; init; }
    public CodedWithExceptions TransactionType { get; }
    public CodedWithExceptions TransactionCode { get; }
    public string TransactionDescription { get; init; }
    public string TransactionDescriptionAlt { get; init; }
    /// <summary>
    /// Null means the quantity was not given, which stays distinct from a quantity of 0.
    /// </summary>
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
    /// <summary>
    /// An ExtendedCompositeIdWithCheckDigit needs an id number and a type code at construction.
    /// Setting this or any other CX-typed property therefore means supplying both, even though the
    /// property itself is optional.
    /// </summary>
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
    /// <summary>
    /// The DME count fields use decimal? like the quantity, so null marks absence and fractional
    /// values are not rejected.
    /// </summary>
    public decimal? DMEDurationValue { get; init; }
    public DT DMECertificationRevisionDate { get; init; }
    public DT DMEInitialCertificationDate { get; init; }
    public DT DMELastCertificationDate { get; init; }
    public decimal? DMELengthOfMedicalNecessityDays { get; init; }
    /// <summary>
    /// The DME prices use Money, whose Quantity and Denomination are both optional, so a price that
    /// is set may still lack an amount.
    /// </summary>
    public Money DMERentalPrice { get; init; }
    public Money DMEPurchasePrice { get; init; }
    public CodedWithExceptions DMEFrequencyCode { get; init; }
    public string DMECertificationConditionIndicator { get; init; }
    public CodedWithExceptions DMEConditionIndicatorCode { get; init; }
    public CodedWithExceptions ServiceReasonCode { get; init; }

    /// <summary>
    /// The three required parts are assigned together by tuple deconstruction and stored as given;
    /// null is not rejected.
    /// </summary>
    public FinancialTransaction(DateTimeRange transactionDate, CodedWithExceptions transactionType, CodedWithExceptions transactionCode)
        => (TransactionDate, TransactionType, TransactionCode) = (transactionDate, transactionType, transactionCode);
}
