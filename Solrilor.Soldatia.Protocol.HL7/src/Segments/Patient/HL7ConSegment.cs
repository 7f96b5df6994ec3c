/*
 * Maps a CON segment between a Consent model and its field objects, in both directions. Each
 * property is a typed field object built with its position in the segment, whether it is required,
 * whether it may repeat and, for some, an allowed length range. One constructor pushes a Consent's
 * members into those objects through SetValue. The other lets the base Parse fill the objects from
 * raw bytes and then rebuilds a Consent from them. Value holds the model either way, and stays
 * null only when the model constructor is given null.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

/// <summary>
/// Sealed and internal, so only this assembly creates CON segments, through one of the two
/// constructors below.
/// </summary>
internal sealed class HL7ConSegment : HL7Segment
{
    public override string FrameShortName => "CON";
    /// <summary>
    /// Equals the highest sequence number declared below (25), so every field from SetIdCon to
    /// RelationshipToSubject falls inside the segment's range.
    /// </summary>
    public override int MaxSequence => 25;

    /// <summary>
    /// Set by both constructors, except when the model constructor receives null; then it stays
    /// null.
    /// </summary>
    public Consent? Value { get; }

    /// <summary>
    /// The first constructor argument is the field's position in the segment. The four fields
    /// marked Required (positions 1, 11, 24 and 25) are the ones the parsing constructor passes to
    /// the Consent constructor. The trailing range is a C# Range, so its end is exclusive.
    /// </summary>
    public HL7SiType SetIdCon { get; } = new(1, DataTypes.Components.HL7TypeOpt.Required, isNested: false, repeatable: false, 1..5);
    public HL7CweType ConsentType { get; } = new(2, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7StType ConsentFormIdAndVersion { get; } = new(3, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7EiType ConsentFormNumber { get; } = new(4, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    /// <summary>
    /// FT fields 5 to 9 are repeatable, and the parsing constructor copies their Value rather than
    /// the field object.
    /// </summary>
    public HL7FtType ConsentText { get; } = new(5, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: true);
    public HL7FtType SubjectSpecificConsentText { get; } = new(6, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: true);
    public HL7FtType ConsentBackgroundInformation { get; } = new(7, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: true);
    public HL7FtType SubjectSpecificConsentBackgroundText { get; } = new(8, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: true);
    public HL7FtType ConsenterImposedLimitations { get; } = new(9, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: true);
    public HL7CneType ConsentMode { get; } = new(10, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7CneType ConsentStatus { get; } = new(11, DataTypes.Components.HL7TypeOpt.Required, isNested: false, repeatable: false);
    public HL7DtmType ConsentDiscussionDateTime { get; } = new(12, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7DtmType ConsentDecisionDateTime { get; } = new(13, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7DtmType ConsentEffectiveDateTime { get; } = new(14, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7DtmType ConsentEndDateTime { get; } = new(15, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    /// <summary>
    /// The indicator fields accept codes only one character long (1..2 excludes its end).
    /// </summary>
    public HL7IdType SubjectCompetenceIndicator { get; } = new(16, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false, 1..2);
    public HL7IdType TranslatorAssistanceIndicator { get; } = new(17, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false, 1..2);
    public HL7CweType LanguageTranslatedTo { get; } = new(18, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7IdType InformationalMaterialSuppliedIndicator { get; } = new(19, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false, 1..2);
    public HL7CweType ConsentBypassReason { get; } = new(20, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7IdType ConsentDisclosureLevel { get; } = new(21, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false, 1..2);
    public HL7CweType ConsentNonDisclosureReason { get; } = new(22, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7CweType NonSubjectConsenterReason { get; } = new(23, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7XpnType ConsenterId { get; } = new(24, DataTypes.Components.HL7TypeOpt.Required, isNested: false, repeatable: true);
    public HL7CweType RelationshipToSubject { get; } = new(25, DataTypes.Components.HL7TypeOpt.Required, isNested: false, repeatable: true);

    /// <summary>
    /// Copies each member of the model into its field object, in sequence order; a null model
    /// leaves every field at its initial state and Value null.
    /// </summary>
    public HL7ConSegment(Consent? value)
    {
        // Returning early skips every SetValue call, so the segment carries no data.
        if (value is null)
        {
            return;
        }
        Value = value;
        SetIdCon.SetValue(value.SetIdCon);
        ConsentType.SetValue(value.ConsentType);
        ConsentFormIdAndVersion.SetValue(value.ConsentFormIdAndVersion);
        ConsentFormNumber.SetValue(value.ConsentFormNumber);
        ConsentText.SetValue(value.ConsentText);
        SubjectSpecificConsentText.SetValue(value.SubjectSpecificConsentText);
        ConsentBackgroundInformation.SetValue(value.ConsentBackgroundInformation);
        SubjectSpecificConsentBackgroundText.SetValue(value.SubjectSpecificConsentBackgroundText);
        ConsenterImposedLimitations.SetValue(value.ConsenterImposedLimitations);
        ConsentMode.SetValue(value.ConsentMode);
        ConsentStatus.SetValue(value.ConsentStatus);
        ConsentDiscussionDateTime.SetValue(value.ConsentDiscussionDateTime);
        ConsentDecisionDateTime.SetValue(value.ConsentDecisionDateTime);
        ConsentEffectiveDateTime.SetValue(value.ConsentEffectiveDateTime);
        ConsentEndDateTime.SetValue(value.ConsentEndDateTime);
        SubjectCompetenceIndicator.SetValue(value.SubjectCompetenceIndicator);
        TranslatorAssistanceIndicator.SetValue(value.TranslatorAssistanceIndicator);
        LanguageTranslatedTo.SetValue(value.LanguageTranslatedTo);
        InformationalMaterialSuppliedIndicator.SetValue(value.InformationalMaterialSuppliedIndicator);
        ConsentBypassReason.SetValue(value.ConsentBypassReason);
        ConsentDisclosureLevel.SetValue(value.ConsentDisclosureLevel);
        ConsentNonDisclosureReason.SetValue(value.ConsentNonDisclosureReason);
        NonSubjectConsenterReason.SetValue(value.NonSubjectConsenterReason);
        ConsenterId.SetValue(value.ConsenterId);
        RelationshipToSubject.SetValue(value.RelationshipToSubject);
    }

    /// <summary>
    /// Parse from the base class has to run first, because the Consent below is assembled from what
    /// it leaves in the field objects.
    /// </summary>
    public HL7ConSegment(in ReadOnlySpan<byte> message)
    {
        Parse(message);
        // The four required values go to the Consent constructor. When parsing left one of them
        // unset, a placeholder takes its place: an empty set id, a CNE or a family name built from
        // an empty string, or a default relationship. This way the constructor never receives
        // null.
        Value = new Consent(SetIdCon.Value ?? string.Empty, ConsentStatus.Value ?? new(string.Empty),
            ConsenterId.Value ?? new(new FamilyName(string.Empty)),
            RelationshipToSubject.Value ?? new())
            {
                // Optional members are set through an object initializer after construction. The
                // repeatable FT fields pass their parsed Value, while the others pass the field
                // object itself.
                ConsentType = ConsentType,
                ConsentFormIdAndVersion = ConsentFormIdAndVersion,
                ConsentFormNumber = ConsentFormNumber,
                ConsentText = ConsentText.Value,
                SubjectSpecificConsentText = SubjectSpecificConsentText.Value,
                ConsentBackgroundInformation = ConsentBackgroundInformation.Value,
                SubjectSpecificConsentBackgroundText = SubjectSpecificConsentBackgroundText.Value,
                ConsenterImposedLimitations = ConsenterImposedLimitations.Value,
                ConsentMode = ConsentMode,
                ConsentDiscussionDateTime = ConsentDiscussionDateTime,
                ConsentDecisionDateTime = ConsentDecisionDateTime,
                ConsentEffectiveDateTime = ConsentEffectiveDateTime,
                ConsentEndDateTime = ConsentEndDateTime,
                SubjectCompetenceIndicator = SubjectCompetenceIndicator,
                TranslatorAssistanceIndicator = TranslatorAssistanceIndicator,
                LanguageTranslatedTo = LanguageTranslatedTo,
                InformationalMaterialSuppliedIndicator = InformationalMaterialSuppliedIndicator,
                ConsentBypassReason = ConsentBypassReason,
                ConsentDisclosureLevel = ConsentDisclosureLevel,
                ConsentNonDisclosureReason = ConsentNonDisclosureReason,
                NonSubjectConsenterReason = NonSubjectConsenterReason,
            };
    }
}
