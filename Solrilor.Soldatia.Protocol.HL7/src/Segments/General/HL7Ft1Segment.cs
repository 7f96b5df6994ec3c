/*
 * Maps an HL7 FT1 segment between a FinancialTransaction model and 56 typed field objects, one per
 * sequence number from 1 to 56. Outbound, the model constructor creates every field and copies the
 * matching model property into each through SetValue. Inbound, the byte constructor creates the
 * same fields, calls Parse on the raw segment, then builds a new FinancialTransaction from the
 * parsed fields. Both constructors carry identical field tables, so any change to a sequence
 * number, optionality, length or repeat flag must be made in both, or the two directions will
 * disagree.
 */
using System;
using System.Collections.Immutable;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.General
{
    /// <summary>
    /// An FT1 segment holds its data twice: as the typed field objects below and as the
    /// FinancialTransaction model in Value. Each constructor fills one from the other, so after
    /// construction they describe the same transaction, except when the model constructor is given
    /// null.
    /// </summary>
    internal sealed class HL7Ft1Segment : HL7Segment
    {
        /// <summary>
        /// Segment identifier that the HL7Segment base uses for this frame; it is a fixed
        /// three-character code.
        /// </summary>
        public override string FrameShortName => "FT1";
        /// <summary>
        /// Equals the highest sequence number given to any field below (ServiceReasonCode is 56).
        /// Adding a field past 56 means raising this value as well.
        /// </summary>
        public override int MaxSequence => 56;
        /// <summary>
        /// Null only when the model constructor was passed null. The byte constructor always
        /// assigns a new model, even when the required fields were absent from the input.
        /// </summary>
        public FinancialTransaction? Value { get; }

        /// <summary>
        /// The properties are get-only and are assigned only in the constructors. After
        /// construction each property keeps the same field object; only that object's contents
        /// change through SetValue or Parse.
        /// </summary>
        public HL7SiType SetIdFt1 { get; }
        public HL7CxType TransactionId { get; }
        public HL7StType TransactionBatchId { get; }
        public HL7DrType TransactionDate { get; }
        public HL7DtmType TransactionPostingDate { get; }
        public HL7CweType TransactionType { get; }
        public HL7CweType TransactionCode { get; }
        /// <summary>
        /// Sequences 8 and 9 carry Obsolete here and HL7TypeOpt.Withdrawn in both constructors.
        /// Both constructors still copy them to and from the model, so they are kept in place and
        /// their positions are not reused.
        /// </summary>
        [Obsolete("Withdrawn as of v2.6")]
        public HL7UnkType TransactionDescription { get; }
        [Obsolete("Withdrawn as of v2.6")]
        public HL7UnkType TransactionDescriptionAlt { get; }
        public HL7NmType TransactionQuantity { get; }
        public HL7CpType TransactionAmountExtended { get; }
        public HL7CpType TransactionAmountUnit { get; }
        public HL7CweType DepartmentCode { get; }
        public HL7CweType HealthPlanId { get; }
        public HL7CpType InsuranceAmount { get; }
        public HL7PlType AssignedPatientLocation { get; }
        public HL7CweType FeeSchedule { get; }
        public HL7CweType PatientType { get; }
        public HL7CweType DiagnosisCodeFt1 { get; }
        public HL7XcnType PerformedByCode { get; }
        public HL7XcnType OrderedByCode { get; }
        public HL7CpType UnitCost { get; }
        public HL7EiType FillerOrderNumber { get; }
        public HL7XcnType EnteredByCode { get; }
        public HL7CneType ProcedureCode { get; }
        public HL7CneType ProcedureCodeModifier { get; }
        public HL7CweType AdvancedBeneficiaryNoticeCode { get; }
        public HL7CweType MedicallyNecessaryDuplicateProcedureReason { get; }
        public HL7CweType NDCCode { get; }
        public HL7CxType PaymentReferenceId { get; }
        public HL7SiType TransactionReferenceKey { get; }
        public HL7XonType PerformingFacility { get; }
        public HL7XonType OrderingFacility { get; }
        public HL7CweType ItemNumber { get; }
        public HL7StType ModelNumber { get; }
        public HL7CweType SpecialProcessingCode { get; }
        public HL7CweType ClinicCode { get; }
        public HL7CxType ReferralNumber { get; }
        public HL7CxType AuthorizationNumber { get; }
        public HL7CweType ServiceProviderTaxonomyCode { get; }
        public HL7CweType RevenueCode { get; }
        public HL7StType PrescriptionNumber { get; }
        public HL7CqType NDCQtyAndUOM { get; }
        public HL7CweType DMECertificateOfMedicalNecessityTransmissionCode { get; }
        public HL7CweType DMECertificationTypeCode { get; }
        public HL7NmType DMEDurationValue { get; }
        public HL7DtType DMECertificationRevisionDate { get; }
        public HL7DtType DMEInitialCertificationDate { get; }
        public HL7DtType DMELastCertificationDate { get; }
        public HL7NmType DMELengthOfMedicalNecessityDays { get; }
        public HL7MoType DMERentalPrice { get; }
        public HL7MoType DMEPurchasePrice { get; }
        public HL7CweType DMEFrequencyCode { get; }
        public HL7IdType DMECertificationConditionIndicator { get; }
        public HL7CweType DMEConditionIndicatorCode { get; }
        public HL7CweType ServiceReasonCode { get; }

        /// <summary>
        /// Builds the segment for output from an existing model. Every field object is created
        /// first and values are copied in afterwards, so each field exists with its sequence number
        /// and constraints even if the model leaves it unset.
        /// </summary>
        public HL7Ft1Segment(FinancialTransaction value) : base()
        {
            // Arguments are the FT1 sequence number, the optionality, and any length limit given
            // as a C# Range. Here 1..5 runs from 1 to 5, and 1..13 on the next line from 1 to 13.
            // This table must stay identical to the one in the byte constructor.
            SetIdFt1 = new HL7SiType(1, HL7TypeOpt.Optional, len: 1..5);
            TransactionId = new HL7CxType(2, HL7TypeOpt.Optional, len: 1..13);
            TransactionBatchId = new HL7StType(3, HL7TypeOpt.Optional, len: 1..11);
            // Sequences 4, 6 and 7 are the only fields marked Required. They match the three
            // values the byte constructor passes to the FinancialTransaction constructor, not its
            // object initializer.
            TransactionDate = new HL7DrType(4, HL7TypeOpt.Required);
            TransactionPostingDate = new HL7DtmType(5, HL7TypeOpt.Optional);
            TransactionType = new HL7CweType(6, HL7TypeOpt.Required);
            TransactionCode = new HL7CweType(7, HL7TypeOpt.Required);
            TransactionDescription = new HL7UnkType(8, HL7TypeOpt.Withdrawn);
            TransactionDescriptionAlt = new HL7UnkType(9, HL7TypeOpt.Withdrawn);
            // Uses a cLen setting built from 6 and false instead of a len range; ModelNumber at
            // sequence 35 does the same with 20. The meaning of the flag lives in HL7TypeCLen.
            TransactionQuantity = new HL7NmType(10, HL7TypeOpt.Optional, cLen: new HL7TypeCLen(6, false));
            TransactionAmountExtended = new HL7CpType(11, HL7TypeOpt.Optional);
            TransactionAmountUnit = new HL7CpType(12, HL7TypeOpt.Optional);
            DepartmentCode = new HL7CweType(13, HL7TypeOpt.Optional);
            HealthPlanId = new HL7CweType(14, HL7TypeOpt.Optional);
            InsuranceAmount = new HL7CpType(15, HL7TypeOpt.Optional);
            AssignedPatientLocation = new HL7PlType(16, HL7TypeOpt.Optional);
            FeeSchedule = new HL7CweType(17, HL7TypeOpt.Optional);
            PatientType = new HL7CweType(18, HL7TypeOpt.Optional);
            // Fields built with repeatable: true are sequences 19, 20, 21, 24, 26, 31, 32, 36 and
            // 55. The rest use the constructor's default for that parameter.
            DiagnosisCodeFt1 = new HL7CweType(19, HL7TypeOpt.Optional, repeatable: true);
            PerformedByCode = new HL7XcnType(20, HL7TypeOpt.Optional, repeatable: true);
            OrderedByCode = new HL7XcnType(21, HL7TypeOpt.Optional, repeatable: true);
            UnitCost = new HL7CpType(22, HL7TypeOpt.Optional);
            FillerOrderNumber = new HL7EiType(23, HL7TypeOpt.Optional);
            EnteredByCode = new HL7XcnType(24, HL7TypeOpt.Optional, repeatable: true);
            ProcedureCode = new HL7CneType(25, HL7TypeOpt.Optional);
            ProcedureCodeModifier = new HL7CneType(26, HL7TypeOpt.Optional, repeatable: true);
            AdvancedBeneficiaryNoticeCode = new HL7CweType(27, HL7TypeOpt.Optional);
            MedicallyNecessaryDuplicateProcedureReason = new HL7CweType(28, HL7TypeOpt.Optional);
            NDCCode = new HL7CweType(29, HL7TypeOpt.Optional);
            PaymentReferenceId = new HL7CxType(30, HL7TypeOpt.Optional);
            // The only field that sets both repeatable and a len range; the range is 1..5, the
            // same as sequence 1.
            TransactionReferenceKey = new HL7SiType(31, HL7TypeOpt.Optional, repeatable: true, len: 1..5);
            PerformingFacility = new HL7XonType(32, HL7TypeOpt.Optional, repeatable: true);
            OrderingFacility = new HL7XonType(33, HL7TypeOpt.Optional);
            ItemNumber = new HL7CweType(34, HL7TypeOpt.Optional);
            ModelNumber = new HL7StType(35, HL7TypeOpt.Optional, cLen: new HL7TypeCLen(20, false));
            SpecialProcessingCode = new HL7CweType(36, HL7TypeOpt.Optional, repeatable: true);
            ClinicCode = new HL7CweType(37, HL7TypeOpt.Optional);
            ReferralNumber = new HL7CxType(38, HL7TypeOpt.Optional);
            AuthorizationNumber = new HL7CxType(39, HL7TypeOpt.Optional);
            ServiceProviderTaxonomyCode = new HL7CweType(40, HL7TypeOpt.Optional);
            RevenueCode = new HL7CweType(41, HL7TypeOpt.Optional);
            PrescriptionNumber = new HL7StType(42, HL7TypeOpt.Optional);
            NDCQtyAndUOM = new HL7CqType(43, HL7TypeOpt.Optional);
            DMECertificateOfMedicalNecessityTransmissionCode = new HL7CweType(44, HL7TypeOpt.Optional);
            DMECertificationTypeCode = new HL7CweType(45, HL7TypeOpt.Optional);
            DMEDurationValue = new HL7NmType(46, HL7TypeOpt.Optional);
            DMECertificationRevisionDate = new HL7DtType(47, HL7TypeOpt.Optional);
            DMEInitialCertificationDate = new HL7DtType(48, HL7TypeOpt.Optional);
            DMELastCertificationDate = new HL7DtType(49, HL7TypeOpt.Optional);
            DMELengthOfMedicalNecessityDays = new HL7NmType(50, HL7TypeOpt.Optional);
            DMERentalPrice = new HL7MoType(51, HL7TypeOpt.Optional);
            DMEPurchasePrice = new HL7MoType(52, HL7TypeOpt.Optional);
            DMEFrequencyCode = new HL7CweType(53, HL7TypeOpt.Optional);
            DMECertificationConditionIndicator = new HL7IdType(54, HL7TypeOpt.Optional);
            DMEConditionIndicatorCode = new HL7CweType(55, HL7TypeOpt.Optional, repeatable: true);
            // Last field, sequence 56. Sequence numbers run without gaps from 1, and each number
            // is used once, which the MaxSequence of 56 relies on.
            ServiceReasonCode = new HL7CweType(56, HL7TypeOpt.Optional);

            // A null model returns here after the fields are created. Value then stays null and no
            // SetValue call runs, so each field keeps whatever state its own constructor gives it.
            if (value == null)
            {
                return;
            }

            // Value is set before the copying begins and keeps a reference to the caller's model
            // rather than a copy.
            Value = value;

            // Copies each model property into the field of the same name, in sequence order. The
            // field's own type decides how the value is checked or stored. Each call is
            // independent, so the order only needs to match the table for readability.
            SetIdFt1.SetValue(value.SetIdFt1);
            TransactionId.SetValue(value.TransactionId);
            TransactionBatchId.SetValue(value.TransactionBatchId);
            // TransactionDate, TransactionType and TransactionCode are copied like every other
            // field here. On the parsing side they are instead the three constructor arguments of
            // FinancialTransaction.
            TransactionDate.SetValue(value.TransactionDate);
            TransactionPostingDate.SetValue(value.TransactionPostingDate);
            TransactionType.SetValue(value.TransactionType);
            TransactionCode.SetValue(value.TransactionCode);
            // Withdrawn sequences 8 and 9 are still copied from the model, so a model that sets
            // them passes those values to the field objects.
            TransactionDescription.SetValue(value.TransactionDescription);
            TransactionDescriptionAlt.SetValue(value.TransactionDescriptionAlt);
            TransactionQuantity.SetValue(value.TransactionQuantity);
            TransactionAmountExtended.SetValue(value.TransactionAmountExtended);
            TransactionAmountUnit.SetValue(value.TransactionAmountUnit);
            DepartmentCode.SetValue(value.DepartmentCode);
            HealthPlanId.SetValue(value.HealthPlanId);
            InsuranceAmount.SetValue(value.InsuranceAmount);
            AssignedPatientLocation.SetValue(value.AssignedPatientLocation);
            FeeSchedule.SetValue(value.FeeSchedule);
            PatientType.SetValue(value.PatientType);
            // DiagnosisCodeFt1 is a repeatable field, as are the others flagged repeatable: true.
            // SetValue receives the model property as is; how repetitions are kept is up to the
            // field type.
            DiagnosisCodeFt1.SetValue(value.DiagnosisCodeFt1);
            PerformedByCode.SetValue(value.PerformedByCode);
            OrderedByCode.SetValue(value.OrderedByCode);
            UnitCost.SetValue(value.UnitCost);
            FillerOrderNumber.SetValue(value.FillerOrderNumber);
            EnteredByCode.SetValue(value.EnteredByCode);
            ProcedureCode.SetValue(value.ProcedureCode);
            ProcedureCodeModifier.SetValue(value.ProcedureCodeModifier);
            AdvancedBeneficiaryNoticeCode.SetValue(value.AdvancedBeneficiaryNoticeCode);
            // Call split over two lines only for length; it is the ordinary copy for sequence 28.
            MedicallyNecessaryDuplicateProcedureReason
                .SetValue(value.MedicallyNecessaryDuplicateProcedureReason);
            NDCCode.SetValue(value.NDCCode);
            PaymentReferenceId.SetValue(value.PaymentReferenceId);
            // TransactionReferenceKey is the repeatable SI field at sequence 31. The model
            // property is passed directly, like every other field.
            TransactionReferenceKey.SetValue(value.TransactionReferenceKey);
            PerformingFacility.SetValue(value.PerformingFacility);
            OrderingFacility.SetValue(value.OrderingFacility);
            ItemNumber.SetValue(value.ItemNumber);
            ModelNumber.SetValue(value.ModelNumber);
            SpecialProcessingCode.SetValue(value.SpecialProcessingCode);
            ClinicCode.SetValue(value.ClinicCode);
            ReferralNumber.SetValue(value.ReferralNumber);
            AuthorizationNumber.SetValue(value.AuthorizationNumber);
            ServiceProviderTaxonomyCode.SetValue(value.ServiceProviderTaxonomyCode);
            RevenueCode.SetValue(value.RevenueCode);
            PrescriptionNumber.SetValue(value.PrescriptionNumber);
            NDCQtyAndUOM.SetValue(value.NDCQtyAndUOM);
            DMECertificateOfMedicalNecessityTransmissionCode
                .SetValue(value.DMECertificateOfMedicalNecessityTransmissionCode);
            DMECertificationTypeCode.SetValue(value.DMECertificationTypeCode);
            DMEDurationValue.SetValue(value.DMEDurationValue);
            DMECertificationRevisionDate.SetValue(value.DMECertificationRevisionDate);
            DMEInitialCertificationDate.SetValue(value.DMEInitialCertificationDate);
            DMELastCertificationDate.SetValue(value.DMELastCertificationDate);
            DMELengthOfMedicalNecessityDays.SetValue(value.DMELengthOfMedicalNecessityDays);
            DMERentalPrice.SetValue(value.DMERentalPrice);
            DMEPurchasePrice.SetValue(value.DMEPurchasePrice);
            DMEFrequencyCode.SetValue(value.DMEFrequencyCode);
            DMECertificationConditionIndicator.SetValue(value.DMECertificationConditionIndicator);
            DMEConditionIndicatorCode.SetValue(value.DMEConditionIndicatorCode);
            // Final copy, sequence 56. A field added to the table also needs a matching SetValue
            // line here and a matching initializer entry in the byte constructor.
            ServiceReasonCode.SetValue(value.ServiceReasonCode);
        }

        /// <summary>
        /// Builds the segment by parsing raw bytes. The span is passed by in reference and used
        /// only during construction by Parse; after that, only the field objects and the new model
        /// hold the parsed data.
        /// </summary>
        public HL7Ft1Segment(in ReadOnlySpan<byte> message) : base()
        {
            // Same field table as the model constructor. It must be created before Parse runs:
            // Parse needs these objects in place, and creating a field after Parse would replace
            // the object it had filled.
            SetIdFt1 = new HL7SiType(1, HL7TypeOpt.Optional, len: 1..5);
            TransactionId = new HL7CxType(2, HL7TypeOpt.Optional, len: 1..13);
            TransactionBatchId = new HL7StType(3, HL7TypeOpt.Optional, len: 1..11);
            TransactionDate = new HL7DrType(4, HL7TypeOpt.Required);
            TransactionPostingDate = new HL7DtmType(5, HL7TypeOpt.Optional);
            TransactionType = new HL7CweType(6, HL7TypeOpt.Required);
            TransactionCode = new HL7CweType(7, HL7TypeOpt.Required);
            TransactionDescription = new HL7UnkType(8, HL7TypeOpt.Withdrawn);
            TransactionDescriptionAlt = new HL7UnkType(9, HL7TypeOpt.Withdrawn);
            TransactionQuantity = new HL7NmType(10, HL7TypeOpt.Optional, cLen: new HL7TypeCLen(6, false));
            TransactionAmountExtended = new HL7CpType(11, HL7TypeOpt.Optional);
            TransactionAmountUnit = new HL7CpType(12, HL7TypeOpt.Optional);
            DepartmentCode = new HL7CweType(13, HL7TypeOpt.Optional);
            HealthPlanId = new HL7CweType(14, HL7TypeOpt.Optional);
            InsuranceAmount = new HL7CpType(15, HL7TypeOpt.Optional);
            AssignedPatientLocation = new HL7PlType(16, HL7TypeOpt.Optional);
            FeeSchedule = new HL7CweType(17, HL7TypeOpt.Optional);
            PatientType = new HL7CweType(18, HL7TypeOpt.Optional);
            DiagnosisCodeFt1 = new HL7CweType(19, HL7TypeOpt.Optional, repeatable: true);
            PerformedByCode = new HL7XcnType(20, HL7TypeOpt.Optional, repeatable: true);
            OrderedByCode = new HL7XcnType(21, HL7TypeOpt.Optional, repeatable: true);
            UnitCost = new HL7CpType(22, HL7TypeOpt.Optional);
            FillerOrderNumber = new HL7EiType(23, HL7TypeOpt.Optional);
            EnteredByCode = new HL7XcnType(24, HL7TypeOpt.Optional, repeatable: true);
            ProcedureCode = new HL7CneType(25, HL7TypeOpt.Optional);
            ProcedureCodeModifier = new HL7CneType(26, HL7TypeOpt.Optional, repeatable: true);
            AdvancedBeneficiaryNoticeCode = new HL7CweType(27, HL7TypeOpt.Optional);
            MedicallyNecessaryDuplicateProcedureReason = new HL7CweType(28, HL7TypeOpt.Optional);
            NDCCode = new HL7CweType(29, HL7TypeOpt.Optional);
            PaymentReferenceId = new HL7CxType(30, HL7TypeOpt.Optional);
            TransactionReferenceKey = new HL7SiType(31, HL7TypeOpt.Optional, repeatable: true, len: 1..5);
            PerformingFacility = new HL7XonType(32, HL7TypeOpt.Optional, repeatable: true);
            OrderingFacility = new HL7XonType(33, HL7TypeOpt.Optional);
            ItemNumber = new HL7CweType(34, HL7TypeOpt.Optional);
            ModelNumber = new HL7StType(35, HL7TypeOpt.Optional, cLen: new HL7TypeCLen(20, false));
            SpecialProcessingCode = new HL7CweType(36, HL7TypeOpt.Optional, repeatable: true);
            ClinicCode = new HL7CweType(37, HL7TypeOpt.Optional);
            ReferralNumber = new HL7CxType(38, HL7TypeOpt.Optional);
            AuthorizationNumber = new HL7CxType(39, HL7TypeOpt.Optional);
            ServiceProviderTaxonomyCode = new HL7CweType(40, HL7TypeOpt.Optional);
            RevenueCode = new HL7CweType(41, HL7TypeOpt.Optional);
            PrescriptionNumber = new HL7StType(42, HL7TypeOpt.Optional);
            NDCQtyAndUOM = new HL7CqType(43, HL7TypeOpt.Optional);
            DMECertificateOfMedicalNecessityTransmissionCode = new HL7CweType(44, HL7TypeOpt.Optional);
            DMECertificationTypeCode = new HL7CweType(45, HL7TypeOpt.Optional);
            DMEDurationValue = new HL7NmType(46, HL7TypeOpt.Optional);
            DMECertificationRevisionDate = new HL7DtType(47, HL7TypeOpt.Optional);
            DMEInitialCertificationDate = new HL7DtType(48, HL7TypeOpt.Optional);
            DMELastCertificationDate = new HL7DtType(49, HL7TypeOpt.Optional);
            DMELengthOfMedicalNecessityDays = new HL7NmType(50, HL7TypeOpt.Optional);
            DMERentalPrice = new HL7MoType(51, HL7TypeOpt.Optional);
            DMEPurchasePrice = new HL7MoType(52, HL7TypeOpt.Optional);
            DMEFrequencyCode = new HL7CweType(53, HL7TypeOpt.Optional);
            DMECertificationConditionIndicator = new HL7IdType(54, HL7TypeOpt.Optional);
            DMEConditionIndicatorCode = new HL7CweType(55, HL7TypeOpt.Optional, repeatable: true);
            ServiceReasonCode = new HL7CweType(56, HL7TypeOpt.Optional);

            // Inherited Parse is called after all 56 fields exist and before the model is built.
            // This order is what lets the model initializer below read parsed values.
            Parse(message);

            // The three Required fields feed the FinancialTransaction constructor. If any is
            // missing after parsing, its Value is null and the ?? substitutes a
            // default-constructed DateTimeRange or CodedWithExceptions, so the model is always
            // created. For example, with no TransactionCode in the input, the model gets new
            // CodedWithExceptions() for it.
            Value = new FinancialTransaction(TransactionDate.Value ?? new DateTimeRange(),
                TransactionType.Value ?? new CodedWithExceptions(),
                TransactionCode.Value ?? new CodedWithExceptions())
            {
                SetIdFt1 = SetIdFt1,
                TransactionId = TransactionId,
                TransactionBatchId = TransactionBatchId,
                TransactionPostingDate = TransactionPostingDate,
                TransactionDescription = TransactionDescription,
                TransactionDescriptionAlt = TransactionDescriptionAlt,
                TransactionQuantity = TransactionQuantity,
                TransactionAmountExtended = TransactionAmountExtended,
                TransactionAmountUnit = TransactionAmountUnit,
                DepartmentCode = DepartmentCode,
                HealthPlanId = HealthPlanId,
                InsuranceAmount = InsuranceAmount,
                AssignedPatientLocation = AssignedPatientLocation,
                FeeSchedule = FeeSchedule,
                PatientType = PatientType,
                DiagnosisCodeFt1 = DiagnosisCodeFt1,
                PerformedByCode = PerformedByCode,
                OrderedByCode = OrderedByCode,
                UnitCost = UnitCost,
                FillerOrderNumber = FillerOrderNumber,
                EnteredByCode = EnteredByCode,
                ProcedureCode = ProcedureCode,
                ProcedureCodeModifier = ProcedureCodeModifier,
                AdvancedBeneficiaryNoticeCode = AdvancedBeneficiaryNoticeCode,
                MedicallyNecessaryDuplicateProcedureReason = MedicallyNecessaryDuplicateProcedureReason,
                NDCCode = NDCCode,
                PaymentReferenceId = PaymentReferenceId,
                TransactionReferenceKey = TransactionReferenceKey,
                PerformingFacility = PerformingFacility,
                OrderingFacility = OrderingFacility,
                ItemNumber = ItemNumber,
                ModelNumber = ModelNumber,
                SpecialProcessingCode = SpecialProcessingCode,
                ClinicCode = ClinicCode,
                ReferralNumber = ReferralNumber,
                AuthorizationNumber = AuthorizationNumber,
                ServiceProviderTaxonomyCode = ServiceProviderTaxonomyCode,
                RevenueCode = RevenueCode,
                PrescriptionNumber = PrescriptionNumber,
                NDCQtyAndUOM = NDCQtyAndUOM,
                DMECertificateOfMedicalNecessityTransmissionCode =
                    DMECertificateOfMedicalNecessityTransmissionCode,
                DMECertificationTypeCode = DMECertificationTypeCode,
                DMEDurationValue = DMEDurationValue,
                DMECertificationRevisionDate = DMECertificationRevisionDate,
                DMEInitialCertificationDate = DMEInitialCertificationDate,
                DMELastCertificationDate = DMELastCertificationDate,
                DMELengthOfMedicalNecessityDays = DMELengthOfMedicalNecessityDays,
                DMERentalPrice = DMERentalPrice,
                DMEPurchasePrice = DMEPurchasePrice,
                DMEFrequencyCode = DMEFrequencyCode,
                DMECertificationConditionIndicator = DMECertificationConditionIndicator,
                DMEConditionIndicatorCode = DMEConditionIndicatorCode,
                ServiceReasonCode = ServiceReasonCode
            };
        }
    }
}
