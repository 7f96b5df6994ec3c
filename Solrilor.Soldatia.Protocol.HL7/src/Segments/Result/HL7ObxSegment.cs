/*
 * Converts one HL7 OBX segment (an observation result) between the ObservationResult model and 33
 * field objects, numbered by their sequence position. The model constructor is the outgoing path:
 * it builds the fields and copies each model property into its field with SetValue. The byte
 * constructor is the incoming path: it builds the same fields, runs the inherited Parse over the
 * message, and then assembles a new ObservationResult from the fields through explicit
 * conversions. Both constructors repeat the same 33 field definitions, so a change to a sequence
 * number, option or length in one must be made in the other.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Segments.Result;

using System;

using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

internal sealed class HL7ObxSegment : HL7Segment
{
    /// <summary>
    /// Segment identifier returned to the HL7Segment base; "OBX" is the three-letter segment ID
    /// that HL7 uses for observation results.
    /// </summary>
    public override string FrameShortName => "OBX";
    /// <summary>
    /// Highest field sequence number of this segment; it equals the sequence given to the last
    /// field, ObservationRelatedSpecimenIdentifier (33), so adding a field after it means raising
    /// this value too.
    /// </summary>
    public override int MaxSequence => 33;

    /// <summary>
    /// The model for this segment: the byte constructor always sets it, while the model constructor
    /// sets it only when the model passed in is not null.
    /// </summary>
    public ObservationResult Value { get; }

    /// <summary>
    /// Field objects are declared in sequence order 1 to 33, the same order in which both
    /// constructors create them.
    /// </summary>
    public HL7SiType SetId { get; }
    public HL7IdType ValueType { get; }
    public HL7CweType ObservationIdentifier { get; }
    public HL7OgType ObservationSubId { get; }
    public HL7UnkType ObservationValue { get; }
    public HL7CweType Units { get; }
    public HL7StType ReferenceRange { get; }
    public HL7CweType InterpretationCodes { get; }
    public HL7NmType Probability { get; }
    public HL7IdType NatureOfAbnormalTest { get; }
    public HL7IdType ObservationResultStatus { get; }
    public HL7DtmType EffectiveDateOfReferenceRange { get; }
    public HL7StType UserDefinedAccessChecks { get; }
    public HL7DtmType DateTimeOfTheObservation { get; }
    public HL7CweType ProducersId { get; }
    public HL7XcnType ResponsibleObserver { get; }
    public HL7CweType ObservationMethod { get; }
    public HL7EiType EquipmentInstanceIdentifier { get; }
    public HL7DtmType DateTimeOfTheAnalysis { get; }
    public HL7CweType ObservationSite { get; }
    public HL7EiType ObservationInstanceIdentifier { get; }
    public HL7CneType MoodCode { get; }
    public HL7XonType PerformingOrganizationName { get; }
    public HL7XadType PerformingOrganizationAddress { get; }
    public HL7XcnType PerformingOrganizationMedicalDirector { get; }
    public HL7IdType PatientResultsReleaseCategory { get; }
    public HL7CweType RootCause { get; }
    public HL7CweType LocalProcessControl { get; }
    public HL7IdType ObservationType { get; }
    public HL7IdType ObservationSubType { get; }
    public HL7IdType ActionCode { get; }
    public HL7CweType ObservationValueAbsentReason { get; }
    public HL7EipType ObservationRelatedSpecimenIdentifier { get; }

    /// <summary>
    /// Builds a segment from a model, for output; a null model yields empty fields.
    /// </summary>
    public HL7ObxSegment(ObservationResult value)
    {
        // The first argument is the field's sequence position in the segment, and the HL7TypeOpt
        // value marks it as Required, Optional, Conditional or BackwardsCompatibility; these
        // arguments must match the copy at the start of the byte constructor.
        SetId = new HL7SiType(1, HL7TypeOpt.Optional, false, false, len: 1..5);
        ValueType = new HL7IdType(2, HL7TypeOpt.Conditional, false, false, len: 1..4);
        ObservationIdentifier = new HL7CweType(3, HL7TypeOpt.Required, false, false);
        ObservationSubId = new HL7OgType(4, HL7TypeOpt.Optional, false, false);
        ObservationValue = new HL7UnkType(5, HL7TypeOpt.Conditional, false, true);
        Units = new HL7CweType(6, HL7TypeOpt.Optional, false, false);
        // ReferenceRange and UserDefinedAccessChecks take an HL7TypeCLen (60 and 20 here) instead
        // of a len range; Probability does the same with 5.
        ReferenceRange = new HL7StType(7, HL7TypeOpt.Optional, false, false, cLen: new HL7TypeCLen(60, false));
        InterpretationCodes = new HL7CweType(8, HL7TypeOpt.Optional, false, false);
        Probability = new HL7NmType(9, HL7TypeOpt.Optional, false, false, cLen: new HL7TypeCLen(5, false));
        NatureOfAbnormalTest = new HL7IdType(10, HL7TypeOpt.Optional, false, true, len: 1..3);
        // ObservationIdentifier and ObservationResultStatus are the only Required fields, which is
        // why the byte constructor passes them to the ObservationResult constructor directly.
        ObservationResultStatus = new HL7IdType(11, HL7TypeOpt.Required, false, false);
        EffectiveDateOfReferenceRange = new HL7DtmType(12, HL7TypeOpt.Optional, false, false);
        UserDefinedAccessChecks = new HL7StType(13, HL7TypeOpt.Optional, false, false, cLen: new HL7TypeCLen(20, false));
        DateTimeOfTheObservation = new HL7DtmType(14, HL7TypeOpt.Optional, false, false);
        ProducersId = new HL7CweType(15, HL7TypeOpt.BackwardsCompatibility, false, false);
        ResponsibleObserver = new HL7XcnType(16, HL7TypeOpt.BackwardsCompatibility, false, true);
        ObservationMethod = new HL7CweType(17, HL7TypeOpt.Optional, false, true);
        EquipmentInstanceIdentifier = new HL7EiType(18, HL7TypeOpt.BackwardsCompatibility, false, true);
        DateTimeOfTheAnalysis = new HL7DtmType(19, HL7TypeOpt.Optional, false, false);
        ObservationSite = new HL7CweType(20, HL7TypeOpt.Optional, false, true);
        ObservationInstanceIdentifier = new HL7EiType(21, HL7TypeOpt.Optional, false, false);
        MoodCode = new HL7CneType(22, HL7TypeOpt.Conditional, false, false);
        PerformingOrganizationName = new HL7XonType(23, HL7TypeOpt.BackwardsCompatibility, false, false);
        PerformingOrganizationAddress = new HL7XadType(24, HL7TypeOpt.BackwardsCompatibility, false, false);
        PerformingOrganizationMedicalDirector = new HL7XcnType(25, HL7TypeOpt.BackwardsCompatibility, false, false);
        PatientResultsReleaseCategory = new HL7IdType(26, HL7TypeOpt.Optional, false, false, len: 1..11);
        RootCause = new HL7CweType(27, HL7TypeOpt.Optional, false, false);
        LocalProcessControl = new HL7CweType(28, HL7TypeOpt.Optional, false, true);
        ObservationType = new HL7IdType(29, HL7TypeOpt.Optional, false, false);
        ObservationSubType = new HL7IdType(30, HL7TypeOpt.Optional, false, false);
        ActionCode = new HL7IdType(31, HL7TypeOpt.Optional, false, false, len: 2..3);
        ObservationValueAbsentReason = new HL7CweType(32, HL7TypeOpt.Conditional, false, true);
        ObservationRelatedSpecimenIdentifier = new HL7EipType(33, HL7TypeOpt.Optional, false, true);

        // A null model returns early, after all fields exist, so the segment keeps 33 empty field
        // objects and Value stays null.
        if (value is null)
        {
            return;
        }

        // Value keeps the caller's model alongside the field copies made below.
        Value = value;

        // Each model property is copied into the field of the same name in sequence order; no
        // field is skipped or transformed except Probability.
        SetId.SetValue(value.SetId);
        ValueType.SetValue(value.ValueType);
        ObservationIdentifier.SetValue(value.ObservationIdentifier);
        ObservationSubId.SetValue(value.ObservationSubId);
        ObservationValue.SetValue(value.ObservationValue);
        Units.SetValue(value.Units);
        ReferenceRange.SetValue(value.ReferenceRange);
        InterpretationCodes.SetValue(value.InterpretationCodes);
        // Probability is a double? on the model, so it goes through decimal? before the explicit
        // conversion to HL7Numeric; for example 0.95 becomes decimal 0.95. A NaN, an infinity or a
        // double beyond decimal's range (about 7.9e28) throws OverflowException at the decimal
        // cast.
        Probability.SetValue((HL7Numeric)(decimal?)value.Probability);
        NatureOfAbnormalTest.SetValue(value.NatureOfAbnormalTest);
        ObservationResultStatus.SetValue(value.ObservationResultStatus);
        EffectiveDateOfReferenceRange.SetValue(value.EffectiveDateOfReferenceRange);
        UserDefinedAccessChecks.SetValue(value.UserDefinedAccessChecks);
        DateTimeOfTheObservation.SetValue(value.DateTimeOfTheObservation);
        ProducersId.SetValue(value.ProducersId);
        ResponsibleObserver.SetValue(value.ResponsibleObserver);
        ObservationMethod.SetValue(value.ObservationMethod);
        EquipmentInstanceIdentifier.SetValue(value.EquipmentInstanceIdentifier);
        DateTimeOfTheAnalysis.SetValue(value.DateTimeOfTheAnalysis);
        ObservationSite.SetValue(value.ObservationSite);
        ObservationInstanceIdentifier.SetValue(value.ObservationInstanceIdentifier);
        MoodCode.SetValue(value.MoodCode);
        PerformingOrganizationName.SetValue(value.PerformingOrganizationName);
        PerformingOrganizationAddress.SetValue(value.PerformingOrganizationAddress);
        PerformingOrganizationMedicalDirector.SetValue(value.PerformingOrganizationMedicalDirector);
        PatientResultsReleaseCategory.SetValue(value.PatientResultsReleaseCategory);
        RootCause.SetValue(value.RootCause);
        LocalProcessControl.SetValue(value.LocalProcessControl);
        ObservationType.SetValue(value.ObservationType);
        ObservationSubType.SetValue(value.ObservationSubType);
        ActionCode.SetValue(value.ActionCode);
        ObservationValueAbsentReason.SetValue(value.ObservationValueAbsentReason);
        ObservationRelatedSpecimenIdentifier.SetValue(value.ObservationRelatedSpecimenIdentifier);
    }

    /// <summary>
    /// Builds a segment by reading a received message; the span is passed by read-only reference
    /// and is not kept after the constructor returns.
    /// </summary>
    public HL7ObxSegment(in ReadOnlySpan<byte> message)
    {
        // Same 33 field definitions as the model constructor, created before parsing so that Parse
        // and the conversions below have every field to work with.
        SetId = new HL7SiType(1, HL7TypeOpt.Optional, false, false, len: 1..5);
        ValueType = new HL7IdType(2, HL7TypeOpt.Conditional, false, false, len: 1..4);
        ObservationIdentifier = new HL7CweType(3, HL7TypeOpt.Required, false, false);
        ObservationSubId = new HL7OgType(4, HL7TypeOpt.Optional, false, false);
        ObservationValue = new HL7UnkType(5, HL7TypeOpt.Conditional, false, true);
        Units = new HL7CweType(6, HL7TypeOpt.Optional, false, false);
        ReferenceRange = new HL7StType(7, HL7TypeOpt.Optional, false, false, cLen: new HL7TypeCLen(60, false));
        InterpretationCodes = new HL7CweType(8, HL7TypeOpt.Optional, false, false);
        Probability = new HL7NmType(9, HL7TypeOpt.Optional, false, false, cLen: new HL7TypeCLen(5, false));
        NatureOfAbnormalTest = new HL7IdType(10, HL7TypeOpt.Optional, false, true, len: 1..3);
        ObservationResultStatus = new HL7IdType(11, HL7TypeOpt.Required, false, false);
        EffectiveDateOfReferenceRange = new HL7DtmType(12, HL7TypeOpt.Optional, false, false);
        UserDefinedAccessChecks = new HL7StType(13, HL7TypeOpt.Optional, false, false, cLen: new HL7TypeCLen(20, false));
        DateTimeOfTheObservation = new HL7DtmType(14, HL7TypeOpt.Optional, false, false);
        ProducersId = new HL7CweType(15, HL7TypeOpt.BackwardsCompatibility, false, false);
        ResponsibleObserver = new HL7XcnType(16, HL7TypeOpt.BackwardsCompatibility, false, true);
        ObservationMethod = new HL7CweType(17, HL7TypeOpt.Optional, false, true);
        EquipmentInstanceIdentifier = new HL7EiType(18, HL7TypeOpt.BackwardsCompatibility, false, true);
        DateTimeOfTheAnalysis = new HL7DtmType(19, HL7TypeOpt.Optional, false, false);
        ObservationSite = new HL7CweType(20, HL7TypeOpt.Optional, false, true);
        ObservationInstanceIdentifier = new HL7EiType(21, HL7TypeOpt.Optional, false, false);
        MoodCode = new HL7CneType(22, HL7TypeOpt.Conditional, false, false);
        PerformingOrganizationName = new HL7XonType(23, HL7TypeOpt.BackwardsCompatibility, false, false);
        PerformingOrganizationAddress = new HL7XadType(24, HL7TypeOpt.BackwardsCompatibility, false, false);
        PerformingOrganizationMedicalDirector = new HL7XcnType(25, HL7TypeOpt.BackwardsCompatibility, false, false);
        PatientResultsReleaseCategory = new HL7IdType(26, HL7TypeOpt.Optional, false, false, len: 1..11);
        RootCause = new HL7CweType(27, HL7TypeOpt.Optional, false, false);
        LocalProcessControl = new HL7CweType(28, HL7TypeOpt.Optional, false, true);
        ObservationType = new HL7IdType(29, HL7TypeOpt.Optional, false, false);
        ObservationSubType = new HL7IdType(30, HL7TypeOpt.Optional, false, false);
        ActionCode = new HL7IdType(31, HL7TypeOpt.Optional, false, false, len: 2..3);
        ObservationValueAbsentReason = new HL7CweType(32, HL7TypeOpt.Conditional, false, true);
        ObservationRelatedSpecimenIdentifier = new HL7EipType(33, HL7TypeOpt.Optional, false, true);

        // Parse, from the HL7Segment base, runs once here; only after it returns are the fields
        // read back into a model.
        Parse(message);

        // The two Required fields are positional constructor arguments, so a null Value falls back
        // to an empty CodedWithExceptions or string.Empty, and the model never receives null for
        // them; for example, a segment whose ObservationResultStatus field yields a null Value
        // gives a model with an empty status string. Every other property comes from an explicit
        // conversion of its field object, including Probability cast back to double?.
        Value = new ObservationResult(
            ObservationIdentifier: ObservationIdentifier.Value ?? new CodedWithExceptions(),
            ObservationResultStatus: ObservationResultStatus.Value ?? string.Empty)
        {
            SetId = (string)SetId,
            ValueType = (string)ValueType,
            ObservationSubId = (ObservationGrouper)ObservationSubId,
            ObservationValue = (string)ObservationValue,
            Units = (CodedWithExceptions)Units,
            ReferenceRange = (string)ReferenceRange,
            InterpretationCodes = (CodedWithExceptions)InterpretationCodes,
            Probability = (double?)Probability,
            NatureOfAbnormalTest = (string)NatureOfAbnormalTest,
            DateTimeOfTheObservation = (DTM)DateTimeOfTheObservation,
            EffectiveDateOfReferenceRange = (DTM)EffectiveDateOfReferenceRange,
            UserDefinedAccessChecks = (string)UserDefinedAccessChecks,
            ProducersId = (CodedWithExceptions)ProducersId,
            ResponsibleObserver = (ExtendedCompositeIdNumberAndNameForPersons)ResponsibleObserver,
            ObservationMethod = (CodedWithExceptions)ObservationMethod,
            EquipmentInstanceIdentifier = (EntityIdentifier)EquipmentInstanceIdentifier,
            DateTimeOfTheAnalysis = (DTM)DateTimeOfTheAnalysis,
            ObservationSite = (CodedWithExceptions)ObservationSite,
            ObservationInstanceIdentifier = (EntityIdentifier)ObservationInstanceIdentifier,
            MoodCode = (CodedWithNoExceptions)MoodCode,
            PerformingOrganizationName = (ExtendedCompositeNameAndIdentificationNumberForOrganizations)PerformingOrganizationName,
            PerformingOrganizationAddress = (ExtendedAddress)PerformingOrganizationAddress,
            PerformingOrganizationMedicalDirector = (ExtendedCompositeIdNumberAndNameForPersons)PerformingOrganizationMedicalDirector,
            PatientResultsReleaseCategory = (string)PatientResultsReleaseCategory,
            RootCause = (CodedWithExceptions)RootCause,
            LocalProcessControl = (CodedWithExceptions)LocalProcessControl,
            ObservationType = (string)ObservationType,
            ObservationSubType = (string)ObservationSubType,
            ActionCode = (string)ActionCode,
            ObservationValueAbsentReason = (CodedWithExceptions)ObservationValueAbsentReason,
            ObservationRelatedSpecimenIdentifier = (EntityIdentifierPair)ObservationRelatedSpecimenIdentifier
        };
    }
}
