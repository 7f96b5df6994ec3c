/*
 * Maps a patient identification model to and from the 40 fields of an HL7 PID segment. Each field
 * is a typed HL7 object created once with its sequence number, requirement level and limits. One
 * constructor pushes model values into those objects through SetValue. The other lets the base
 * class Parse fill them from raw bytes and then builds a model from them. Value holds the model in
 * both directions, so the same property is read whichever constructor produced the segment.
 */
using System;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

/// <summary>
/// Field properties are declared in sequence order from 1 to 40, matching MaxSequence. Each number
/// passed first to a field constructor appears exactly once.
/// </summary>
internal sealed class HL7PidSegment : HL7Segment
{
    #region Overrides of HL7Segment

    /// <summary>
    /// Gets the short name of the Frame.
    /// </summary>
    public override string FrameShortName => "PID";

    /// <summary>
    /// Returns the maximum number of fields permited for this message segment.
    /// </summary>
    public override int MaxSequence => 40;

    #endregion

    #region Properties

    /// <summary>Set as ID</summary>
    public HL7SiType PID { get; } = new(1, HL7TypeOpt.Optional, false, false, 1..5);

    /// <summary>
    /// Withdrawn fields keep their sequence slot as HL7UnkType with HL7TypeOpt.Withdrawn. Both
    /// constructors still set or read them, so they stay in the segment alongside the current
    /// fields.
    /// </summary>
    [Obsolete("Withdrawn in HL7 v2.9")]
    public HL7UnkType PatientId { get; } = new(2, HL7TypeOpt.Withdrawn, false, false);

    /// <summary>
    /// Required, as is PatientName. When parsing leaves either field's Value null, the parsing
    /// constructor substitutes a default, because both are passed as constructor arguments of the
    /// model.
    /// </summary>
    public HL7CxType PatientIdentifierList { get; } = new(3, HL7TypeOpt.Required, false, false);

    /// <summary>Withdrawn HL7 v2.7</summary>
    [Obsolete("Withdrawn in HL7 v2.7")]
    public HL7UnkType AlternatePatientId { get; } = new(4, HL7TypeOpt.Withdrawn, false, false);

    public HL7XpnType PatientName { get; } = new(5, HL7TypeOpt.Required, false, false);

    /// <summary>
    /// This field and several others (Race, MothersIdentifier, EthnicGroup, Citizenship and more)
    /// pass true as the fourth argument, where most fields pass false.
    /// </summary>
    public HL7XpnType MothersMaidenName { get; } = new(6, HL7TypeOpt.Optional, false, true);

    public HL7DtmType BirthDate { get; } = new(7, HL7TypeOpt.Optional, false, false);

    public HL7CweType AdministrativeSex { get; } = new(8, HL7TypeOpt.Optional, false, false);

    /// <summary>Withdrawn HL7 v2.7</summary>
    [Obsolete("Withdrawn in HL7 v2.7")]
    public HL7UnkType PatientAlias { get; } = new(9, HL7TypeOpt.Withdrawn, false, false);

    public HL7CweType Race { get; } = new(10, HL7TypeOpt.Optional, false, true);

    public HL7XadType PatientAddress { get; } = new(11, HL7TypeOpt.Optional, false, false);

    /// <summary>Withdrawn HL7 v2.7</summary>
    [Obsolete("Withdrawn in HL7 v2.7")]
    public HL7UnkType CountryCode { get; } = new(12, HL7TypeOpt.Withdrawn, false, false);

    /// <summary>Withdrawn as of v2.7, still in use</summary>
    [Obsolete("Withdrawn as of v2.7, in use at Contoso")]
    public HL7UnkType PhoneNumberHome { get; } = new(13, HL7TypeOpt.Withdrawn, false, true);

    /// <summary>Withdrawn in HL7 v2.7</summary>
    [Obsolete("Withdrawn in HL7 v2.7")]
    public HL7UnkType PhoneNumberBusiness { get; } = new(14, HL7TypeOpt.Withdrawn, false, true);

    public HL7CweType PrimaryLanguage { get; } = new(15, HL7TypeOpt.Optional, false, false);

    public HL7CweType MaritalStatus { get; } = new(16, HL7TypeOpt.Optional, false, false);

    public HL7CweType Religion { get; } = new(17, HL7TypeOpt.Optional, false, false);

    public HL7CxType PatientAccountNumber { get; } = new(18, HL7TypeOpt.Optional, false, false);

    /// <summary>Withdrawn HL7 v2.7</summary>
    [Obsolete("Withdrawn in HL7 v2.7")]
    public HL7UnkType SsnNumberPatient { get; } = new(19, HL7TypeOpt.Withdrawn, false, false);

    /// <summary>Withdrawn HL7 v2.7</summary>
    [Obsolete("Withdrawn in HL7 v2.7")]
    public HL7UnkType DriversLicenseNumberPatient { get; } = new(20, HL7TypeOpt.Withdrawn, false, false);

    public HL7CxType MothersIdentifier { get; } = new(21, HL7TypeOpt.Optional, false, true);

    public HL7CweType EthnicGroup { get; } = new(22, HL7TypeOpt.Optional, false, true);

    /// <summary>
    /// BirthPlace, BirthOrder and Strain pass a cLen (250, 2 and 80) instead of the positional
    /// range argument. PID, MultipleBirthIndicator and the two indicator fields use a range such as
    /// 1..2.
    /// </summary>
    public HL7StType BirthPlace { get; } = new(23, HL7TypeOpt.Optional, false, false, cLen: new HL7TypeCLen(250));

    public HL7IdType MultipleBirthIndicator { get; } = new(24, HL7TypeOpt.Optional, false, false, 1..2);

    public HL7NmType BirthOrder { get; } = new(25, HL7TypeOpt.Optional, false, false, cLen: new HL7TypeCLen(2));

    public HL7CweType Citizenship { get; } = new(26, HL7TypeOpt.Optional, false, true);

    public HL7CweType VeteransMilitaryStatus { get; } = new(27, HL7TypeOpt.Optional, false, false);

    /// <summary>Withdrawn as of v2.7, still in use</summary>
    [Obsolete("Withdrawn as of v2.7, in use at Contoso")]
    public HL7UnkType Nationality { get; } = new(28, HL7TypeOpt.Withdrawn, false, false);

    public HL7DtmType PatientDeathDateAndTime { get; } = new(29, HL7TypeOpt.Optional, false, false);

    public HL7IdType PatientDeathIndicator { get; } = new(30, HL7TypeOpt.Optional, false, false, 1..2);

    public HL7IdType IdentityUnknownIndicator { get; } = new(31, HL7TypeOpt.Optional, false, false, 1..2);

    public HL7CweType IdentityReliabilityCode { get; } = new(32, HL7TypeOpt.Optional, false, true);

    public HL7DtmType LastUpdateDateTime { get; } = new(33, HL7TypeOpt.Optional, false, false);

    public HL7HdType LastUpdateFacility { get; } = new(34, HL7TypeOpt.Optional, false, false);

    public HL7CweType TaxonomicClassificationCode { get; } = new(35, HL7TypeOpt.Optional, false, false);

    /// <summary>
    /// The only field marked BackwardsCompatibility rather than Optional, Required or Withdrawn.
    /// </summary>
    public HL7CweType BreedCode { get; } = new(36, HL7TypeOpt.BackwardsCompatibility, false, false);

    public HL7StType Strain { get; } = new(37, HL7TypeOpt.Optional, false, false, cLen: new HL7TypeCLen(80));

    public HL7CweType ProductionClassCode { get; } = new(38, HL7TypeOpt.Optional, false, true);

    public HL7CweType TribalCitizenship { get; } = new(39, HL7TypeOpt.Optional, false, true);

    public HL7XtnType PatientTelecommunicationInformation { get; } = new(40, HL7TypeOpt.Optional, false, true);

    /// <summary>
    /// Set from the argument in the model constructor, or built after parsing in the byte
    /// constructor. It stays null when the model constructor receives null.
    /// </summary>
    public PatientIdentification Value { get; }

    #endregion

    public HL7PidSegment(PatientIdentification value)
    {
        // A null model returns at once without an exception. Value stays null and every field
        // keeps the state its initializer gave it.
        if (value is null)
        {
            return;
        }
        Value = value;
        // Copies each model property into the field of the same name, in sequence order 1 to 40.
        // The withdrawn fields are copied too, so a model that sets them still gets them into the
        // segment.
        PID.SetValue(value.PID);
        PatientId.SetValue(value.PatientId);
        PatientIdentifierList.SetValue(value.PatientIdentifierList);
        AlternatePatientId.SetValue(value.AlternatePatientId);
        PatientName.SetValue(value.PatientName);
        MothersMaidenName.SetValue(value.MothersMaidenName);
        BirthDate.SetValue(value.BirthDate);
        AdministrativeSex.SetValue(value.AdministrativeSex);
        PatientAlias.SetValue(value.PatientAlias);
        Race.SetValue(value.Race);
        PatientAddress.SetValue(value.PatientAddress);
        CountryCode.SetValue(value.CountryCode);
        PhoneNumberHome.SetValue(value.PhoneNumberHome);
        PhoneNumberBusiness.SetValue(value.PhoneNumberBusiness);
        PrimaryLanguage.SetValue(value.PrimaryLanguage);
        MaritalStatus.SetValue(value.MaritalStatus);
        Religion.SetValue(value.Religion);
        PatientAccountNumber.SetValue(value.PatientAccountNumber);
        SsnNumberPatient.SetValue(value.SsnNumberPatient);
        DriversLicenseNumberPatient.SetValue(value.DriversLicenseNumberPatient);
        MothersIdentifier.SetValue(value.MothersIdentifier);
        EthnicGroup.SetValue(value.EthnicGroup);
        BirthPlace.SetValue(value.BirthPlace);
        MultipleBirthIndicator.SetValue(value.MultipleBirthIndicator);
        // The model's birth order is first cast to decimal? so the explicit conversion to
        // HL7Numeric can apply. If the model value is nullable and null, it stays null through the
        // first cast.
        BirthOrder.SetValue((HL7Numeric)(decimal?)value.BirthOrder);
        Citizenship.SetValue(value.Citizenship);
        VeteransMilitaryStatus.SetValue(value.VeteransMilitaryStatus);
        Nationality.SetValue(value.Nationality);
        PatientDeathDateAndTime.SetValue(value.PatientDeathDateAndTime);
        PatientDeathIndicator.SetValue(value.PatientDeathIndicator);
        IdentityUnknownIndicator.SetValue(value.IdentityUnknownIndicator);
        IdentityReliabilityCode.SetValue(value.IdentityReliabilityCode);
        LastUpdateDateTime.SetValue(value.LastUpdateDateTime);
        LastUpdateFacility.SetValue(value.LastUpdateFacility);
        TaxonomicClassificationCode.SetValue(value.TaxonomicClassificationCode);
        BreedCode.SetValue(value.BreedCode);
        Strain.SetValue(value.Strain);
        ProductionClassCode.SetValue(value.ProductionClassCode);
        TribalCitizenship.SetValue(value.TribalCitizenship);
        PatientTelecommunicationInformation.SetValue(value.PatientTelecommunicationInformation);
    }

    /// <summary>
    /// Building from bytes runs in two stages: the base Parse fills the field objects, and then the
    /// model is assembled from those fields.
    /// </summary>
    public HL7PidSegment(in ReadOnlySpan<byte> message)
    {
        // Must run before the model is built, since every value in the initializer below is read
        // from the fields Parse fills.
        Parse(message);
        // If parsing leaves the identifier list or name empty, the fallback is a composite ID made
        // of two empty strings, or a person name whose family name is empty. This keeps the
        // model's two required constructor arguments non-null. Neither fallback is written back
        // into the fields.
        Value = new PatientIdentification(PatientIdentifierList.Value ?? new ExtendedCompositeIdWithCheckDigit(string.Empty, string.Empty), PatientName.Value ?? new ExtendedPersonName(new FamilyName("")))
        {
            // PID is the one property read explicitly, cast from the field's Id to string. Every
            // other initializer assigns the field object itself, so any conversion to the model
            // property's type happens in that assignment. The identifier list and name are absent
            // here because they go through the constructor.
            PID = (string)PID.Id,
            PatientId = PatientId,
            AlternatePatientId = AlternatePatientId,
            MothersMaidenName = MothersMaidenName,
            BirthDate = BirthDate,
            AdministrativeSex = AdministrativeSex,
            PatientAlias = PatientAlias,
            Race = Race,
            PatientAddress = PatientAddress,
            CountryCode = CountryCode,
            PhoneNumberHome = PhoneNumberHome,
            PhoneNumberBusiness = PhoneNumberBusiness,
            PrimaryLanguage = PrimaryLanguage,
            MaritalStatus = MaritalStatus,
            Religion = Religion,
            PatientAccountNumber = PatientAccountNumber,
            SsnNumberPatient = SsnNumberPatient,
            DriversLicenseNumberPatient = DriversLicenseNumberPatient,
            MothersIdentifier = MothersIdentifier,
            EthnicGroup = EthnicGroup,
            BirthPlace = BirthPlace,
            MultipleBirthIndicator = MultipleBirthIndicator,
            BirthOrder = BirthOrder,
            Citizenship = Citizenship,
            VeteransMilitaryStatus = VeteransMilitaryStatus,
            Nationality = Nationality,
            PatientDeathDateAndTime = PatientDeathDateAndTime,
            PatientDeathIndicator = PatientDeathIndicator,
            IdentityUnknownIndicator = IdentityUnknownIndicator,
            IdentityReliabilityCode = IdentityReliabilityCode,
            LastUpdateDateTime = LastUpdateDateTime,
            LastUpdateFacility = LastUpdateFacility,
            TaxonomicClassificationCode = TaxonomicClassificationCode,
            BreedCode = BreedCode,
            Strain = Strain,
            ProductionClassCode = ProductionClassCode,
            TribalCitizenship = TribalCitizenship,
            PatientTelecommunicationInformation = PatientTelecommunicationInformation
        };
    }
}
