/*
 * Maps one PV2 (additional patient visit) segment between a PatientVisitAdditionalInformation
 * model and its fifty numbered fields, in both directions. Each field is a typed HL7 object
 * created once by its property initializer, with its sequence number, optionality and, for some, a
 * length or range argument. The model constructor pushes each model value into its field with
 * SetValue. The byte constructor runs Parse over the same field objects and then builds the model
 * from them, so Value is available whichever way the segment was made.
 */
using System;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
/// <summary>
/// Sealed segment whose fields are all get-only properties, so each instance keeps the same fifty
/// field objects for its whole life. Only their contents change, through SetValue or Parse.
/// </summary>
internal sealed class HL7Pv2Segment : HL7Segment
{
    /// <summary>
    /// Segment identifier for this type: the three-character name "PV2".
    /// </summary>
    public override string FrameShortName => "PV2";
    /// <summary>
    /// Equals the highest sequence number assigned below (50). Adding a field beyond
    /// AdvanceDirectiveLastVerifiedDate would need this raised to match.
    /// </summary>
    public override int MaxSequence => 50;

    /// <summary>
    /// Null only when the model constructor receives null. The byte constructor always assigns a
    /// new model after parsing.
    /// </summary>
    public PatientVisitAdditionalInformation? Value { get; }
    /// <summary>
    /// The first constructor argument of every field is its position in the segment, running 1
    /// through 50 without gaps in declaration order. Fields 1 and 45 are the only ones marked
    /// Conditional. Property initializers run before any constructor body, so every field object
    /// already exists when SetValue or Parse touches it.
    /// </summary>
    public HL7PlType PriorPendingLocation { get; } =
        new(1, HL7TypeOpt.Conditional);
    public HL7CweType AccommodationCode { get; } =
        new(2, HL7TypeOpt.Optional);
    public HL7CweType AdmitReason { get; } =
        new(3, HL7TypeOpt.Optional);
    public HL7CweType TransferReason { get; } =
        new(4, HL7TypeOpt.Optional);
    /// <summary>
    /// String fields 5 and 6 share the same trailing HL7TypeCLen(25, false) argument. Fields
    /// created without that argument, such as most CWE fields, fall back to the constructor's
    /// defaults.
    /// </summary>
    public HL7StType PatientValuables { get; } =
        new(5, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(25, false));
    public HL7StType PatientValuablesLocation { get; } =
        new(6, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(25, false));
    public HL7CweType VisitUserCode { get; } =
        new(7, HL7TypeOpt.Optional);
    public HL7DtmType ExpectedAdmitDateTime { get; } =
        new(8, HL7TypeOpt.Optional);
    public HL7DtmType ExpectedDischargeDateTime { get; } =
        new(9, HL7TypeOpt.Optional);
    /// <summary>
    /// Numeric fields 10 and 11 pass HL7TypeCLen(3, false), and field 20 passes HL7TypeCLen(1,
    /// false). Changing these numbers changes the length object each field is built with.
    /// </summary>
    public HL7NmType EstimatedLengthOfInpatientStay { get; } =
        new(10, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(3, false));
    public HL7NmType ActualLengthOfInpatientStay { get; } =
        new(11, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(3, false));
    /// <summary>
    /// Fields 12, 13, 14 and 17 pass HL7TypeCLen(50, true). The second argument here differs from
    /// the false used by fields 5, 6, 10, 11 and 20.
    /// </summary>
    public HL7StType VisitDescription { get; } =
        new(12, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(50, true));
    public HL7XcnType ReferralSourceCode { get; } =
        new(13, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(50, true));
    public HL7DtType PreviousServiceDate { get; } =
        new(14, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(50, true));
    /// <summary>
    /// ID-typed fields pass the C# range 1..2 as the fifth argument, leaving the length argument
    /// unset. The same pattern repeats for fields 19, 22, 32 and 34 to 37.
    /// </summary>
    public HL7IdType EmploymentIllnessRelatedIndicator { get; } =
        new(15, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7CweType PurgeStatusCode { get; } =
        new(16, HL7TypeOpt.Optional);
    public HL7DtType PurgeStatusDate { get; } =
        new(17, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(50, true));
    public HL7CweType SpecialProgramCode { get; } =
        new(18, HL7TypeOpt.Optional);
    public HL7IdType RetentionIndicator { get; } =
        new(19, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7NmType ExpectedNumberOfInsurancePlans { get; } =
        new(20, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(1, false));
    public HL7CweType VisitPublicityCode { get; } =
        new(21, HL7TypeOpt.Optional);
    /// <summary>
    /// Field 22 is the only one marked BackwardsCompatibility rather than Optional or Conditional.
    /// Its value is still copied in both constructors like every other field.
    /// </summary>
    public HL7IdType VisitProtectionIndicator { get; } =
        new(22, HL7TypeOpt.BackwardsCompatibility, false, false, 1..2);
    public HL7XonType ClinicOrganizationName { get; } =
        new(23, HL7TypeOpt.Optional);
    public HL7CweType PatientStatusCode { get; } =
        new(24, HL7TypeOpt.Optional);
    public HL7CweType VisitPriorityCode { get; } =
        new(25, HL7TypeOpt.Optional);
    /// <summary>
    /// Unlike PreviousServiceDate (field 14), this date field and the later DT fields 28, 29, 46
    /// and 50 are built without a length object.
    /// </summary>
    public HL7DtType PreviousTreatmentDate { get; } =
        new(26, HL7TypeOpt.Optional);
    public HL7CweType ExpectedDischargeDisposition { get; } =
        new(27, HL7TypeOpt.Optional);
    public HL7DtType SignatureOnFileDate { get; } =
        new(28, HL7TypeOpt.Optional);
    public HL7DtType FirstSimilarIllnessDate { get; } =
        new(29, HL7TypeOpt.Optional);
    public HL7CweType PatientChargeAdjustmentCode { get; } =
        new(30, HL7TypeOpt.Optional);
    public HL7CweType RecurringServiceCode { get; } =
        new(31, HL7TypeOpt.Optional);
    public HL7IdType BillingMediaCode { get; } =
        new(32, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7DtmType ExpectedSurgeryDateAndTime { get; } =
        new(33, HL7TypeOpt.Optional);
    public HL7IdType MilitaryPartnershipCode { get; } =
        new(34, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7IdType MilitaryNonAvailabilityCode { get; } =
        new(35, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7IdType NewbornBabyIndicator { get; } =
        new(36, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7IdType BabyDetainedIndicator { get; } =
        new(37, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7CweType ModeOfArrivalCode { get; } =
        new(38, HL7TypeOpt.Optional);
    public HL7CweType RecreationalDrugUseCode { get; } =
        new(39, HL7TypeOpt.Optional);
    public HL7CweType AdmissionLevelOfCareCode { get; } =
        new(40, HL7TypeOpt.Optional);
    public HL7CweType PrecautionCode { get; } =
        new(41, HL7TypeOpt.Optional);
    public HL7CweType PatientConditionCode { get; } =
        new(42, HL7TypeOpt.Optional);
    public HL7CweType LivingWillCode { get; } =
        new(43, HL7TypeOpt.Optional);
    public HL7CweType OrganDonorCode { get; } =
        new(44, HL7TypeOpt.Optional);
    /// <summary>
    /// Second and last Conditional field; the others besides field 1 are Optional or, for field 22,
    /// BackwardsCompatibility.
    /// </summary>
    public HL7CweType DirectiveCode { get; } =
        new(45, HL7TypeOpt.Conditional);
    public HL7DtType PatientStatusEffectiveDate { get; } =
        new(46, HL7TypeOpt.Optional);
    public HL7DtmType ExpectedLOAReturnDateTime { get; } =
        new(47, HL7TypeOpt.Optional);
    public HL7DtmType ExpectedPreadmissionTestingDateTime { get; } =
        new(48, HL7TypeOpt.Optional);
    public HL7CweType NotifyClergyCode { get; } =
        new(49, HL7TypeOpt.Optional);
    public HL7DtType AdvanceDirectiveLastVerifiedDate { get; } =
        new(50, HL7TypeOpt.Optional);

    #region Contructors
    /// <summary>
    /// Builds the segment from a model. The model is kept as Value, and each of its fifty
    /// properties is copied into the field with the same name.
    /// </summary>
    public HL7Pv2Segment(PatientVisitAdditionalInformation? value) :
        base()
    {
        // A null model returns before anything is assigned. Value stays null and every field keeps
        // the state its initializer gave it.
        if (value is null) return;
        // Value is set before the copies run, so it holds the caller's model even if a later
        // SetValue call throws.
        this.Value = value;
        // The copies follow field order 1 to 50. Each one touches only its own field object, so a
        // new field needs its own SetValue line here as well as an assignment in the byte
        // constructor.
        this.PriorPendingLocation.SetValue(value.PriorPendingLocation);
        this.AccommodationCode.SetValue(value.AccommodationCode);
        this.AdmitReason.SetValue(value.AdmitReason);
        this.TransferReason.SetValue(value.TransferReason);
        this.PatientValuables.SetValue(value.PatientValuables);
        this.PatientValuablesLocation.SetValue(value.PatientValuablesLocation);
        this.VisitUserCode.SetValue(value.VisitUserCode);
        this.ExpectedAdmitDateTime.SetValue(value.ExpectedAdmitDateTime);
        this.ExpectedDischargeDateTime.SetValue(value.ExpectedDischargeDateTime);
        this.EstimatedLengthOfInpatientStay.SetValue(value.EstimatedLengthOfInpatientStay);
        this.ActualLengthOfInpatientStay.SetValue(value.ActualLengthOfInpatientStay);
        this.VisitDescription.SetValue(value.VisitDescription);
        this.ReferralSourceCode.SetValue(value.ReferralSourceCode);
        this.PreviousServiceDate.SetValue(value.PreviousServiceDate);
        this.EmploymentIllnessRelatedIndicator.SetValue(value.EmploymentIllnessRelatedIndicator);
        this.PurgeStatusCode.SetValue(value.PurgeStatusCode);
        this.PurgeStatusDate.SetValue(value.PurgeStatusDate);
        this.SpecialProgramCode.SetValue(value.SpecialProgramCode);
        this.RetentionIndicator.SetValue(value.RetentionIndicator);
        this.ExpectedNumberOfInsurancePlans.SetValue(value.ExpectedNumberOfInsurancePlans);
        this.VisitPublicityCode.SetValue(value.VisitPublicityCode);
        this.VisitProtectionIndicator.SetValue(value.VisitProtectionIndicator);
        this.ClinicOrganizationName.SetValue(value.ClinicOrganizationName);
        this.PatientStatusCode.SetValue(value.PatientStatusCode);
        this.VisitPriorityCode.SetValue(value.VisitPriorityCode);
        this.PreviousTreatmentDate.SetValue(value.PreviousTreatmentDate);
        this.ExpectedDischargeDisposition.SetValue(value.ExpectedDischargeDisposition);
        this.SignatureOnFileDate.SetValue(value.SignatureOnFileDate);
        this.FirstSimilarIllnessDate.SetValue(value.FirstSimilarIllnessDate);
        this.PatientChargeAdjustmentCode.SetValue(value.PatientChargeAdjustmentCode);
        this.RecurringServiceCode.SetValue(value.RecurringServiceCode);
        this.BillingMediaCode.SetValue(value.BillingMediaCode);
        this.ExpectedSurgeryDateAndTime.SetValue(value.ExpectedSurgeryDateAndTime);
        this.MilitaryPartnershipCode.SetValue(value.MilitaryPartnershipCode);
        this.MilitaryNonAvailabilityCode.SetValue(value.MilitaryNonAvailabilityCode);
        this.NewbornBabyIndicator.SetValue(value.NewbornBabyIndicator);
        this.BabyDetainedIndicator.SetValue(value.BabyDetainedIndicator);
        this.ModeOfArrivalCode.SetValue(value.ModeOfArrivalCode);
        this.RecreationalDrugUseCode.SetValue(value.RecreationalDrugUseCode);
        this.AdmissionLevelOfCareCode.SetValue(value.AdmissionLevelOfCareCode);
        this.PrecautionCode.SetValue(value.PrecautionCode);
        this.PatientConditionCode.SetValue(value.PatientConditionCode);
        this.LivingWillCode.SetValue(value.LivingWillCode);
        this.OrganDonorCode.SetValue(value.OrganDonorCode);
        this.DirectiveCode.SetValue(value.DirectiveCode);
        this.PatientStatusEffectiveDate.SetValue(value.PatientStatusEffectiveDate);
        this.ExpectedLOAReturnDateTime.SetValue(value.ExpectedLOAReturnDateTime);
        this.ExpectedPreadmissionTestingDateTime.SetValue(value.ExpectedPreadmissionTestingDateTime);
        this.NotifyClergyCode.SetValue(value.NotifyClergyCode);
        // Last copy, field 50. After this every field mirrors the model passed in.
        this.AdvanceDirectiveLastVerifiedDate.SetValue(value.AdvanceDirectiveLastVerifiedDate);
    }
    /// <summary>
    /// Builds the segment from raw bytes. The span is passed by readonly reference and used only
    /// during Parse, so no reference to the caller's buffer is kept once the constructor returns.
    /// </summary>
    public HL7Pv2Segment(in ReadOnlySpan<byte> message)
        : base()
    {
        // Parse runs first and works on the field objects the initializers created. Because the
        // properties are get-only, any value Parse records must end up inside those same objects
        // rather than in replacements.
        this.Parse(message);
        // The model is built only after Parse, so each assignment reads its field in its
        // post-parse state. Moving this block above Parse would take the fields as the
        // initializers left them. Each model property receives the field of the same name,
        // matching the list in the model constructor one for one.
        this.Value = new PatientVisitAdditionalInformation
        {
            PriorPendingLocation = this.PriorPendingLocation,
            AccommodationCode = this.AccommodationCode,
            AdmitReason = this.AdmitReason,
            TransferReason = this.TransferReason,
            PatientValuables = this.PatientValuables,
            PatientValuablesLocation = this.PatientValuablesLocation,
            VisitUserCode = this.VisitUserCode,
            ExpectedAdmitDateTime = this.ExpectedAdmitDateTime,
            ExpectedDischargeDateTime = this.ExpectedDischargeDateTime,
            EstimatedLengthOfInpatientStay = this.EstimatedLengthOfInpatientStay,
            ActualLengthOfInpatientStay = this.ActualLengthOfInpatientStay,
            VisitDescription = this.VisitDescription,
            ReferralSourceCode = this.ReferralSourceCode,
            PreviousServiceDate = this.PreviousServiceDate,
            EmploymentIllnessRelatedIndicator = this.EmploymentIllnessRelatedIndicator,
            PurgeStatusCode = this.PurgeStatusCode,
            PurgeStatusDate = this.PurgeStatusDate,
            SpecialProgramCode = this.SpecialProgramCode,
            RetentionIndicator = this.RetentionIndicator,
            ExpectedNumberOfInsurancePlans = this.ExpectedNumberOfInsurancePlans,
            VisitPublicityCode = this.VisitPublicityCode,
            VisitProtectionIndicator = this.VisitProtectionIndicator,
            ClinicOrganizationName = this.ClinicOrganizationName,
            PatientStatusCode = this.PatientStatusCode,
            VisitPriorityCode = this.VisitPriorityCode,
            PreviousTreatmentDate = this.PreviousTreatmentDate,
            ExpectedDischargeDisposition = this.ExpectedDischargeDisposition,
            SignatureOnFileDate = this.SignatureOnFileDate,
            FirstSimilarIllnessDate = this.FirstSimilarIllnessDate,
            PatientChargeAdjustmentCode = this.PatientChargeAdjustmentCode,
            RecurringServiceCode = this.RecurringServiceCode,
            BillingMediaCode = this.BillingMediaCode,
            ExpectedSurgeryDateAndTime = this.ExpectedSurgeryDateAndTime,
            MilitaryPartnershipCode = this.MilitaryPartnershipCode,
            MilitaryNonAvailabilityCode = this.MilitaryNonAvailabilityCode,
            NewbornBabyIndicator = this.NewbornBabyIndicator,
            BabyDetainedIndicator = this.BabyDetainedIndicator,
            ModeOfArrivalCode = this.ModeOfArrivalCode,
            RecreationalDrugUseCode = this.RecreationalDrugUseCode,
            AdmissionLevelOfCareCode = this.AdmissionLevelOfCareCode,
            PrecautionCode = this.PrecautionCode,
            PatientConditionCode = this.PatientConditionCode,
            LivingWillCode = this.LivingWillCode,
            OrganDonorCode = this.OrganDonorCode,
            DirectiveCode = this.DirectiveCode,
            PatientStatusEffectiveDate = this.PatientStatusEffectiveDate,
            ExpectedLOAReturnDateTime = this.ExpectedLOAReturnDateTime,
            ExpectedPreadmissionTestingDateTime = this.ExpectedPreadmissionTestingDateTime,
            NotifyClergyCode = this.NotifyClergyCode,
            AdvanceDirectiveLastVerifiedDate = this.AdvanceDirectiveLastVerifiedDate
        };
    }
    #endregion
}
