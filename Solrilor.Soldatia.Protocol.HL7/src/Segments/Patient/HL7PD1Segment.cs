using System;
using System.Buffers;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

/// <summary>
/// The PD1 segment is used to convey additional demographic information about a patient.
/// </summary>
internal sealed class HL7Pd1Segment:HL7Segment
{
    /// <summary> The segment code/name e.g. 'PID'. </summary>
    public override string FrameShortName => "PD1";

    /// <summary>
    /// The maximum sequence number of this segment.
    /// </summary>
    public override int MaxSequence => 23;

    /// <summary>
    /// The segment value.
    /// </summary>
    public PatientAdditionalDemographic? Value { get; }

    /// <summary>
    /// Code indicating if the patient is financially, medically, or otherwise dependent on another person
    /// living either within or outside of the household.
    /// <example>None: Patient is not dependent on another person living within or outside of the household.</example>
    /// <example>UD: Patient is dependent on another person living within the household, e.g., spouse or child.</example>
    /// <example>OD: Patient is dependent on another person living outside of the household</example>
    /// </summary>
    public HL7CweType LivingDependency { get; } = new (1);

    /// <summary>
    /// Description of the circumstances and conditions under which the patient lives
    /// <example>home - patient lives in their own home/apartment, but with no assistance</example>
    /// <example>assis - patient lives in own home/apartment, with some assistance from family, friends, home nurse</example>
    /// <example>faccare - patient lives in a facility where full/partial daily tasks are performed by staff</example>
    /// </summary>
    public HL7CweType LivingArrangement { get; } = new (2);

    /// <summary>
    /// The name and address of the healthcare facility at which the patient receives ongoing care.
    /// </summary>
    public HL7XonType PatientPrimaryFacility { get; } = new (3);

    /// <summary>Withdrawn as a part of v2.4</summary>
    [Obsolete("Withdrawn as of v2.4")]
    public HL7UnkType PatientPrimaryCareProviderNameAndIdNo { get; } = new (4, HL7TypeOpt.Withdrawn);

    /// <summary>
    /// May refer to the type of educational institution in which the patient is enrolled.
    /// </summary>
    public HL7CweType StudentIndicator { get; } = new (5);

    /// <summary>
    /// Defines the impact of any handicap or disability of the patient.
    /// <example>M1: Minor handicap - no special housing required</example>
    /// <example>M2: Major handicap - special features but not confined to a wheelchair</example>
    /// <example>M3: Minor handicap - confined to a wheelchair</example>
    /// </summary>
    public HL7CweType Handicap { get; } = new (6);

    /// <summary>
    /// Used to indicate the patient's preference for organ donation based on the living will document.
    /// </summary>
    public HL7CweType LivingWillCode { get; } = new (7);

    /// <summary>
    /// Used to indicate whether or not the patient has identified an organ donor.
    /// </summary>
    public HL7CweType OrganDonorCode { get; } = new (8);

    /// <summary>
    /// Valid value are: Y - Separate bill.
    /// </summary>
    public HL7IdType SeparateBill { get; } = new (9, len: 1..2);

    /// <summary>
    /// Used to indicate if the patient shares identities with another patient (e.g., twin or multiple birth).
    /// </summary>
    public HL7CxType DuplicatePatient { get; } = new (10);

    /// <summary>
    /// Code indicating the patient's desire to restrict publicity (e.g., prevent publication in facility directory, cancer registry).
    /// </summary>
    public HL7CweType PublicityCode { get; } = new (11);

    /// <summary>
    /// Indicates whether a patient's confidentiality should be protected.
    /// <example>Y - Yes</example>
    /// <example>N - No</example>
    /// </summary>
    public HL7IdType ProtectionIndicator { get; } = new (12, HL7TypeOpt.BackwardsCompatibility, len: 1..2);

    /// <summary>
    /// Indicates the date/time a patient's confidentiality should be protected or effective date of patient's choice to
    /// restrict publicity.
    /// </summary>
    public HL7DtType ProtectionIndicatorEffectiveDate { get; } = new (13, HL7TypeOpt.BackwardsCompatibility);

    /// <summary>
    /// The place of worship space of the patient.
    /// </summary>
    public HL7XonType PlaceOfWorship { get; } = new (14);

    /// <summary>
    /// Used to indicate that the patient has an advanced directive.
    /// </summary>
    public HL7CweType AdvanceDirectiveCode { get; } = new (15, HL7TypeOpt.Conditional);

    /// <summary>
    /// Code indicating patient's immunization (medical) registry status.
    /// </summary>
    public HL7CweType ImmunizationRegistryStatus { get; } = new (16);

    /// <summary>
    /// Indicates the date the patient's medical record (e.g., immunization) status became effective.
    /// </summary>
    public HL7DtType ImmunizationRegistryStatusEffectiveDate { get; } = new (17);

    /// <summary>
    /// Indicates the date the patient's privacy code became effective
    /// </summary>
    public HL7DtType PublicityCodeEffectiveDate { get; } = new (18);

    /// <summary>
    /// Description of patient's branch of service (e.g., ARMY, NAVY, AIR FORCE)
    /// </summary>
    public HL7CweType MilitaryBranch { get; } = new (19);

    /// <summary>
    /// Description of the patient's rank/grade (e.g., COLONEL, 0-SALARIED, E1)
    /// </summary>
    public HL7CweType MilitaryRankGrade { get; } = new (20);

    /// <summary>
    /// Description of patient's status (e.g., ACTIVE, RETIRED, RETIRED - REACTIVATED FOR EXAM)
    /// </summary>
    public HL7CweType MilitaryStatus { get; } = new (21);

    /// <summary>
    /// Date the patient's advance directive was last verified/confirmed
    /// </summary>
    public HL7DtType AdvanceDirectiveLastVerifiedDate { get; } = new (22);

    /// <summary>
    /// Date the patient retired from active duty
    /// </summary>
    public HL7DtType RetirementDate { get; } = new (23);

    public HL7Pd1Segment(PatientAdditionalDemographic? value)
    {
        if (value == null)
        {
            return;
        }

        Value       = value;

        LivingDependency.SetValue(value.LivingDependency);
        LivingArrangement.SetValue(value.LivingArrangement);
        PatientPrimaryFacility.SetValue(value.PatientPrimaryFacility);
        PatientPrimaryCareProviderNameAndIdNo.SetValue(value.PatientPrimaryCareProviderNameAndIdNo);
        StudentIndicator.SetValue(value.StudentIndicator);
        Handicap.SetValue(value.Handicap);
        LivingWillCode.SetValue(value.LivingWillCode);
        OrganDonorCode.SetValue(value.OrganDonorCode);
        SeparateBill.SetValue(value.SeparateBill);
        DuplicatePatient.SetValue(value.DuplicatePatient);
        PublicityCode.SetValue(value.PublicityCode);
        ProtectionIndicator.SetValue(value.ProtectionIndicator);
        ProtectionIndicatorEffectiveDate.SetValue(value.ProtectionIndicatorEffectiveDate);
        PlaceOfWorship.SetValue(value.PlaceOfWorship);
        AdvanceDirectiveCode.SetValue(value.AdvanceDirectiveCode);
        ImmunizationRegistryStatus.SetValue(value.ImmunizationRegistryStatus);
        ImmunizationRegistryStatusEffectiveDate.SetValue(value.ImmunizationRegistryStatusEffectiveDate);
        PublicityCodeEffectiveDate.SetValue(value.PublicityCodeEffectiveDate);
        MilitaryBranch.SetValue(value.MilitaryBranch);
        MilitaryRankGrade.SetValue(value.MilitaryRankGrade);
        MilitaryStatus.SetValue(value.MilitaryStatus);
        AdvanceDirectiveLastVerifiedDate.SetValue(value.AdvanceDirectiveLastVerifiedDate);
        RetirementDate.SetValue(value.RetirementDate);
    }

    /// <inheritdoc />
    public HL7Pd1Segment(in ReadOnlySpan<byte> message)
    {
        Parse(message);

        Value       = new PatientAdditionalDemographic
        {
            LivingDependency                        = (CodedWithExceptions)LivingDependency,
            LivingArrangement                       = (CodedWithExceptions)LivingArrangement,
            PatientPrimaryFacility                  = (ExtendedCompositeNameAndIdentificationNumberForOrganizations)PatientPrimaryFacility,
            PatientPrimaryCareProviderNameAndIdNo   = (string)PatientPrimaryCareProviderNameAndIdNo,
            StudentIndicator                        = (CodedWithExceptions)StudentIndicator,
            Handicap                                = (CodedWithExceptions)Handicap,
            LivingWillCode                          = (CodedWithExceptions)LivingWillCode,
            OrganDonorCode                          = (CodedWithExceptions)OrganDonorCode,
            SeparateBill                            = (string)SeparateBill,
            DuplicatePatient                        = (ExtendedCompositeIdWithCheckDigit)DuplicatePatient,
            PublicityCode                           = (CodedWithExceptions)PublicityCode,
            ProtectionIndicator                     = (string)ProtectionIndicator,
            ProtectionIndicatorEffectiveDate        = (DT)ProtectionIndicatorEffectiveDate,
            PlaceOfWorship                          = (ExtendedCompositeNameAndIdentificationNumberForOrganizations)PlaceOfWorship,
            AdvanceDirectiveCode                    = (CodedWithExceptions)AdvanceDirectiveCode,
            ImmunizationRegistryStatus              = (CodedWithExceptions)ImmunizationRegistryStatus,
            ImmunizationRegistryStatusEffectiveDate = (DT)ImmunizationRegistryStatusEffectiveDate,
            PublicityCodeEffectiveDate              = (DT)PublicityCodeEffectiveDate,
            MilitaryBranch                          = (CodedWithExceptions)MilitaryBranch,
            MilitaryRankGrade                       = (CodedWithExceptions)MilitaryRankGrade,
            MilitaryStatus                          = (CodedWithExceptions)MilitaryStatus,
            AdvanceDirectiveLastVerifiedDate        = (DT)AdvanceDirectiveLastVerifiedDate,
            RetirementDate                          = RetirementDate.Value,
        };
    }
}
