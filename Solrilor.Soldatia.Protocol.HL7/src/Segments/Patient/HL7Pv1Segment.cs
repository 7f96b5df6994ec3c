using System;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Patient
{
    /// <summary>
    /// PV1 segment. One field object per sequence number from 1 to 54, each carrying its
    /// optionality, repetition and length limits. Field objects are filled either from a
    /// PatientVisit record or by parsing, and Value holds the record in both cases.
    /// </summary>
    internal sealed class HL7Pv1Segment : HL7Segment
    {
        /// <summary>
        /// Segment identifier written at the start of the segment and expected when it is parsed.
        /// </summary>
        public override string FrameShortName => "PV1";
        /// <summary>
        /// 54 is the highest sequence number declared below (Service Episode Identifier). A field
        /// added past it needs this raised to match.
        /// </summary>
        public override int MaxSequence => 54;

        /// <summary>
        /// Null only when the segment was built from a null record. The parsing constructor always
        /// sets it.
        /// </summary>
        public PatientVisit? Value { get; }

        /// <summary>
        ///  Set ID - PV1.
        ///  (SI)
        /// </summary>
        public HL7SiType SetIdPv1 { get; } = new(1, HL7TypeOpt.Optional, false, repeatable: false,
             len: 1..5);

        /// <summary>
        ///  Patient Class.
        ///  (CWE)
        /// </summary>
        public HL7CweType PatientClass { get; } = new(2, HL7TypeOpt.Required);

        /// <summary>
        ///  Assigned Patient Location.
        ///  (PL)
        /// </summary>
        public HL7PlType AssignedPatientLocation { get; } = new(3, HL7TypeOpt.Optional);


        /// <summary>
        ///  Admission Type.
        ///  (CWE)
        /// </summary>
        public HL7CweType AdmissionType { get; } = new(4);

        /// <summary>
        ///  Preadmit Number.
        ///  (CX)
        /// </summary>
        public HL7CxType PreadmitNumber { get; } = new(5);

        /// <summary>
        ///  Prior Patient Location.
        ///  (PL)
        /// </summary>
        public HL7PlType PriorPatientLocation { get; } = new(6);

        /// <summary>
        ///  Attending Doctor.
        ///  (XCN)
        /// </summary>
        public HL7XcnType AttendingDoctor { get; } = new(7, repeatable: true);

        /// <summary>
        ///  Referring Doctor.
        ///  (XCN)
        /// </summary>
        public HL7XcnType ReferringDoctor { get; } = new(8, repeatable: true);

        /// <summary>
        ///  Consulting Doctor.
        ///  (XCN)
        /// </summary>
        public HL7XcnType ConsultingDoctor { get; } = new(9, HL7TypeOpt.BackwardsCompatibility, repeatable: true);

        /// <summary>
        ///  Hospital Service.
        ///  (CWE)
        /// </summary>
        public HL7CweType HospitalService { get; } = new(10);

        /// <summary>
        ///  Temporary Location.
        ///  (PL)
        /// </summary>
        public HL7PlType TemporaryLocation { get; } = new(11);

        /// <summary>
        ///  Preadmit Test Indicator.
        ///  (CWE)
        /// </summary>
        public HL7CweType PreadmitTestIndicator { get; } = new(12);

        /// <summary>
        ///  Re-admission Indicator.
        ///  (CWE)
        /// </summary>
        public HL7CweType ReAdmissionIndicator { get; } = new(13);

        /// <summary>
        ///  Admit Source.
        ///  (CWE)
        /// </summary>
        public HL7CweType AdmitSource { get; } = new(14);

        /// <summary>
        ///  Ambulatory Status.
        ///  (CWE)
        /// </summary>
        public HL7CweType AmbulatoryStatus { get; } = new(15, repeatable: true);

        /// <summary>
        ///  VIP Indicator.
        ///  (CWE)
        /// </summary>
        public HL7CweType VipIndicator { get; } = new(16);

        /// <summary>
        ///  Admitting Doctor.
        ///  (XCN)
        /// </summary>
        public HL7XcnType AdmittingDoctor { get; } = new(17, repeatable: true);

        /// <summary>
        ///  Patient Type.
        ///  (CWE)
        /// </summary>
        public HL7CweType PatientType { get; } = new(18);

        /// <summary>
        ///  Visit Number.
        ///  (CX)
        /// </summary>
        public HL7CxType VisitNumber { get; } = new(19);

        /// <summary>
        ///  Financial Class.
        ///  (FC)
        /// </summary>
        public HL7FcType FinancialClass { get; } = new(20, repeatable: true);

        /// <summary>
        ///  Charge Price Indicator.
        ///  (CWE)
        /// </summary>
        public HL7CweType ChargePriceIndicator { get; } = new(21);

        /// <summary>
        ///  Courtesy Code.
        ///  (CWE)
        /// </summary>
        public HL7CweType CourtesyCode { get; } = new(22);

        /// <summary>
        ///  Credit Rating.
        ///  (CWE)
        /// </summary>
        public HL7CweType CreditRating { get; } = new(23);

        /// <summary>
        ///  Contract Code.
        ///  (CWE)
        /// </summary>
        public HL7CweType ContractCode { get; } = new(24, repeatable: true);

        /// <summary>
        ///  Contract Effective Date.
        ///  (DT)
        /// </summary>
        public HL7DtType ContractEffectiveDate { get; } = new(25, repeatable: true);

        /// <summary>
        ///  Contract Amount.
        ///  (NM)
        /// </summary>
        public HL7NmType ContractAmount { get; } = new(26, repeatable: true, cLen: new HL7TypeCLen(12));

        /// <summary>
        ///  Contract Period.
        ///  (NM)
        /// </summary>
        public HL7NmType ContractPeriod { get; } = new(27, repeatable: true, cLen: new HL7TypeCLen(3));

        /// <summary>
        ///  Interest Code.
        ///  (CWE)
        /// </summary>
        public HL7CweType InterestCode { get; } = new(28);

        /// <summary>
        ///  Transfer to Bad Debt Code.
        ///  (CWE)
        /// </summary>
        public HL7CweType TransferToBadDebtCode { get; } = new(29);

        /// <summary>
        ///  Transfer to Bad Debt Date.
        ///  (DT)
        /// </summary>
        public HL7DtType TransferToBadDebtDate { get; } = new(30);

        /// <summary>
        ///  Bad Debt Agency Code.
        ///  (CWE)
        /// </summary>
        public HL7CweType BadDebtAgencyCode { get; } = new(31);

        /// <summary>
        ///  Bad Debt Transfer Amount.
        ///  (NM)   
        /// </summary>
        public HL7NmType BadDebtTransferAmount { get; } = new(32, cLen: new HL7TypeCLen(12));

        /// <summary>
        ///  Bad Debt Recovery Amount.
        ///  (NM)
        /// </summary>
        public HL7NmType BadDebtRecoveryAmount { get; } = new(33, cLen: new HL7TypeCLen(12));

        /// <summary>
        ///  Delete Account Indicator.
        ///  (CWE)
        /// </summary>
        public HL7CweType DeleteAccountIndicator { get; } = new(34);

        /// <summary>
        ///  Delete Account Date.
        ///  (DT)
        /// </summary>
        public HL7DtType DeleteAccountDate { get; } = new(35);

        /// <summary>
        ///  Discharge Disposition.
        ///  (CWE)
        /// </summary>
        public HL7CweType DischargeDisposition { get; } = new(36);

        /// <summary>
        ///  Discharged to Location.
        ///  (DLD)
        /// </summary>
        public HL7DldType DischargedToLocation { get; } = new(37);

        /// <summary>
        ///  Diet Type.
        ///  (CWE)
        /// </summary>
        public HL7CweType DietType { get; } = new(38);

        /// <summary>
        ///  Servicing Facility.
        ///  (CWE)
        /// </summary>
        public HL7CweType ServicingFacility { get; } = new(39);

        /// <summary>
        ///  Bed Status. Obsolete as of v 2.7.
        ///  (UNK)
        /// </summary>
        [Obsolete("Withdrawn as of v 2.7")]
        public HL7UnkType BedStatus { get; } = new(40, HL7TypeOpt.Withdrawn);

        /// <summary>
        ///  Account Status.
        ///  (CWE)
        /// </summary>
        public HL7CweType AccountStatus { get; } = new(41);

        /// <summary>
        ///  Pending Location.
        ///  (PL)
        /// </summary>

        public HL7PlType PendingLocation { get; } = new(42);

        /// <summary>
        ///  Prior Temporary Location.
        ///  (PL)
        /// </summary>
        public HL7PlType PriorTemporaryLocation { get; } = new(43);

        /// <summary>
        ///  Admit Date/Time.        
        ///  (DTM)
        /// </summary>
        public HL7DtmType AdmitDateTime { get; } = new(44);

        /// <summary>
        ///  Discharge Date/Time.
        ///  (DTM)
        /// </summary>
        public HL7DtmType DischargeDateTime { get; } = new(45);

        /// <summary>
        ///  Current Patient Balance.
        ///  (NM)
        /// </summary>
        public HL7NmType CurrentPatientBalance { get; } = new(46, cLen: new HL7TypeCLen(12));

        /// <summary>
        ///  Total Charges.
        ///  (NM)
        /// </summary>
        public HL7NmType TotalCharges { get; } = new(47, cLen: new HL7TypeCLen(12));

        /// <summary>
        ///  Total Adjustments.
        ///  (NM)
        /// </summary>
        public HL7NmType TotalAdjustments { get; } = new(48, cLen: new HL7TypeCLen(12));

        /// <summary>
        ///  Total Payments.
        ///  (NM)
        /// </summary>
        public HL7NmType TotalPayments { get; } = new(49, cLen: new HL7TypeCLen(12));

        /// <summary>
        ///  Alternate Visit ID.
        ///  (CX)
        /// </summary>
        public HL7CxType AlternateVisitId { get; } = new(50, repeatable: true);

        /// <summary>
        ///  Visit Indicator.
        ///  (CWE)
        /// </summary>
        public HL7CweType VisitIndicator { get; } = new(51);

        /// <summary>
        ///  Other Healthcare Provider. Obsolete as of v 2.7.
        ///  (UNK)
        /// </summary>
        [Obsolete("Withdrawn as of v 2.7")]
        public HL7UnkType OtherHealthcareProvider { get; } = new(52, HL7TypeOpt.Withdrawn);

        /// <summary>
        ///  Service Episode Description.
        ///  (ST)
        /// </summary>
        public HL7StType ServiceEpisodeDescription { get; } = new(53, cLen: new HL7TypeCLen(50));

        /// <summary>
        ///  Service Episode Identifier.
        ///  (CX)
        /// </summary>
        public HL7CxType ServiceEpisodeIdentifier { get; } = new(54);

        /// <summary>
        /// Builds the segment from a visit record for sending. Fields are copied one to one by
        /// sequence number, so every field object ends up holding the matching record property.
        /// </summary>
        public HL7Pv1Segment(PatientVisit? value)
        {
            // A null record returns here, before any field is set. Value then stays null and every
            // field object keeps the empty state its initializer gave it.
            if (value is null) return;

            // Keeps the source record itself, so Value is the caller's instance rather than one
            // rebuilt from the fields.
            Value = value;

            // Fields are set in sequence order from 1 to 54, the same order as the declarations
            // and the parsing constructor. Keeping the three lists aligned makes a skipped field
            // easy to spot.
            SetIdPv1.SetValue(value.SetIdPv1);
            // Patient Class is the only field declared Required. Here it is copied like the rest,
            // with no check of its own.
            PatientClass.SetValue(value.PatientClass);
            AssignedPatientLocation.SetValue(value.AssignedPatientLocation);
            AdmissionType.SetValue(value.AdmissionType);
            PreadmitNumber.SetValue(value.PreadmitNumber);
            PriorPatientLocation.SetValue(value.PriorPatientLocation);
            // Attending, referring, consulting and admitting doctor are repeating fields, so each
            // takes the record's whole value for that field.
            AttendingDoctor.SetValue(value.AttendingDoctor);
            ReferringDoctor.SetValue(value.ReferringDoctor);
            ConsultingDoctor.SetValue(value.ConsultingDoctor);
            HospitalService.SetValue(value.HospitalService);
            TemporaryLocation.SetValue(value.TemporaryLocation);
            PreadmitTestIndicator.SetValue(value.PreadmitTestIndicator);
            ReAdmissionIndicator.SetValue(value.ReAdmissionIndicator);
            AdmitSource.SetValue(value.AdmitSource);
            AmbulatoryStatus.SetValue(value.AmbulatoryStatus);
            VipIndicator.SetValue(value.VipIndicator);
            AdmittingDoctor.SetValue(value.AdmittingDoctor);
            PatientType.SetValue(value.PatientType);
            VisitNumber.SetValue(value.VisitNumber);
            FinancialClass.SetValue(value.FinancialClass);
            ChargePriceIndicator.SetValue(value.ChargePriceIndicator);
            CourtesyCode.SetValue(value.CourtesyCode);
            CreditRating.SetValue(value.CreditRating);
            ContractCode.SetValue(value.ContractCode);
            // Contract effective date, amount and period are declared repeating, as is Contract
            // Code.
            ContractEffectiveDate.SetValue(value.ContractEffectiveDate);
            // The numeric fields (contract amount and period, the bad-debt amounts and the balance
            // totals) are explicitly cast to HL7Numeric before SetValue. Other fields pass their
            // record value as it is.
            ContractAmount.SetValue((HL7Numeric)value.ContractAmount);
            // Contract Period is limited to a length of 3 and the money amounts to 12.
            ContractPeriod.SetValue((HL7Numeric)value.ContractPeriod);
            InterestCode.SetValue(value.InterestCode);
            TransferToBadDebtCode.SetValue(value.TransferToBadDebtCode);
            TransferToBadDebtDate.SetValue(value.TransferToBadDebtDate);
            BadDebtAgencyCode.SetValue(value.BadDebtAgencyCode);
            BadDebtTransferAmount.SetValue((HL7Numeric)value.BadDebtTransferAmount);
            BadDebtRecoveryAmount.SetValue((HL7Numeric)value.BadDebtRecoveryAmount);
            DeleteAccountIndicator.SetValue(value.DeleteAccountIndicator);
            DeleteAccountDate.SetValue(value.DeleteAccountDate);
            DischargeDisposition.SetValue(value.DischargeDisposition);
            DischargedToLocation.SetValue(value.DischargedToLocation);
            DietType.SetValue(value.DietType);
            ServicingFacility.SetValue(value.ServicingFacility);
            // Bed Status is marked Obsolete and declared Withdrawn, yet it is still written here
            // and read back in the parsing constructor. The same holds for Other Healthcare
            // Provider.
            BedStatus.SetValue(value.BedStatus);
            AccountStatus.SetValue(value.AccountStatus);
            PendingLocation.SetValue(value.PendingLocation);
            PriorTemporaryLocation.SetValue(value.PriorTemporaryLocation);
            AdmitDateTime.SetValue(value.AdmitDateTime);
            DischargeDateTime.SetValue(value.DischargeDateTime);
            CurrentPatientBalance.SetValue((HL7Numeric)value.CurrentPatientBalance);
            TotalCharges.SetValue((HL7Numeric)value.TotalCharges);
            TotalAdjustments.SetValue((HL7Numeric)value.TotalAdjustments);
            TotalPayments.SetValue((HL7Numeric)value.TotalPayments);
            AlternateVisitId.SetValue(value.AlternateVisitId);
            VisitIndicator.SetValue(value.VisitIndicator);
            // Withdrawn field 52, handled in the same way as Bed Status at 40.
            OtherHealthcareProvider.SetValue(value.OtherHealthcareProvider);
            // Service Episode Description is limited to a length of 50.
            ServiceEpisodeDescription.SetValue(value.ServiceEpisodeDescription);
            ServiceEpisodeIdentifier.SetValue(value.ServiceEpisodeIdentifier);
        }
        /// <summary>
        /// Builds the segment from received bytes. Unlike the record constructor, this one always
        /// produces a Value, whatever fields are present.
        /// </summary>
        public HL7Pv1Segment(in ReadOnlySpan<byte> patientVisit)
        {
            // Parse must run before Value is built, since the initializer below reads the parsed
            // field objects. The field objects already exist at this point because property
            // initializers run before the constructor body.
            Parse(patientVisit);

            // PatientClass is the only field declared Required, and it is the one value passed to
            // the PatientVisit constructor. When the received bytes lack it, an empty
            // CodedWithExceptions takes its place, so Value is never null after parsing. Every
            // other field is copied through the initializer below from its field object.
            Value = new PatientVisit(PatientClass.Value ?? new CodedWithExceptions())
            {
                SetIdPv1 = SetIdPv1,
                AssignedPatientLocation = AssignedPatientLocation,
                AdmissionType = AdmissionType,
                PreadmitNumber = PreadmitNumber,
                PriorPatientLocation = PriorPatientLocation,
                AttendingDoctor = AttendingDoctor,
                ReferringDoctor = ReferringDoctor,
                ConsultingDoctor = ConsultingDoctor,
                HospitalService = HospitalService,
                TemporaryLocation = TemporaryLocation,
                PreadmitTestIndicator = PreadmitTestIndicator,
                ReAdmissionIndicator = ReAdmissionIndicator,
                AdmitSource = AdmitSource,
                AmbulatoryStatus = AmbulatoryStatus,
                VipIndicator = VipIndicator,
                AdmittingDoctor = AdmittingDoctor,
                PatientType = PatientType,
                VisitNumber = VisitNumber,
                FinancialClass = FinancialClass,
                ChargePriceIndicator = ChargePriceIndicator,
                CourtesyCode = CourtesyCode,
                CreditRating = CreditRating,
                ContractCode = ContractCode,
                ContractEffectiveDate = ContractEffectiveDate,
                ContractAmount = ContractAmount,
                ContractPeriod = ContractPeriod,
                InterestCode = InterestCode,
                TransferToBadDebtCode = TransferToBadDebtCode,
                TransferToBadDebtDate = TransferToBadDebtDate,
                BadDebtAgencyCode = BadDebtAgencyCode,
                BadDebtTransferAmount = BadDebtTransferAmount,
                BadDebtRecoveryAmount = BadDebtRecoveryAmount,
                DeleteAccountIndicator = DeleteAccountIndicator,
                DeleteAccountDate = DeleteAccountDate,
                DischargeDisposition = DischargeDisposition,
                DischargedToLocation = DischargedToLocation,
                DietType = DietType,
                ServicingFacility = ServicingFacility,
                BedStatus = BedStatus,
                AccountStatus = AccountStatus,
                PendingLocation = PendingLocation,
                PriorTemporaryLocation = PriorTemporaryLocation,
                AdmitDateTime = AdmitDateTime,
                DischargeDateTime = DischargeDateTime,
                CurrentPatientBalance = CurrentPatientBalance,
                TotalCharges = TotalCharges,
                TotalAdjustments = TotalAdjustments,
                TotalPayments = TotalPayments,
                AlternateVisitId = AlternateVisitId,
                VisitIndicator = VisitIndicator,
                OtherHealthcareProvider = OtherHealthcareProvider,
                ServiceEpisodeDescription = ServiceEpisodeDescription,
                ServiceEpisodeIdentifier = ServiceEpisodeIdentifier
            };
        }
    }
}
