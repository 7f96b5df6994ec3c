/*
 * Holds one patient-identification record as a plain data object. Two members are fixed by the
 * constructor and read-only afterwards. Every other member is an optional init-only property that
 * stays null unless an object initializer sets it. Values are stored exactly as handed in: nothing
 * here parses, converts or validates them.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class PatientIdentification
{
    // PID~SET ID~IDNumber~ExternalID~PatientNames~MaidenName~Birthdate~Sex~Alias~Race~Address~County~HomePhone~WorkPhone~PrimaryLanguage~M/S~Religion~AccountNumber~SSN~LicenseNumber~MothersID~Ethnicity~BirthPlace~MultipleBirthIndicator~BirthOrder~Citizenship~VA~NationalID
    public string? PID { get; init; }

    /// <summary>
    /// Required and get-only, assigned only in the constructor, so unlike the init members it
    /// cannot be replaced through an object initializer.
    /// </summary>
    public ExtendedCompositeIdWithCheckDigit PatientIdentifierList { get; }

    /// <summary>
    /// Obsolete members stay settable through initializers; the attribute only makes each reference
    /// to them raise a build warning.
    /// </summary>
    [Obsolete("Withdrawn as of v2.7")]
    public string? PatientId { get; init; }

    [Obsolete("Withdrawn in HL7 v2.7")]
    public string? AlternatePatientId { get; init; }

    public ExtendedPersonName PatientName { get; }

    public ExtendedPersonName? MothersMaidenName { get; init; }

    public DTM? BirthDate { get; init; }

    public CodedWithExceptions? AdministrativeSex { get; init; }

    [Obsolete("Withdrawn in HL7 v2.7")]
    public string? PatientAlias { get; init; }

    public CodedWithExceptions? Race { get; init; }

    public ExtendedAddress? PatientAddress { get; init; }

    [Obsolete("Withdrawn in HL7 v2.7")]
    public string? CountryCode { get; init; }

    [Obsolete("Withdrawn as of v2.7, in use at Lindenfeld")]
    public string? PhoneNumberHome { get; init; }

    [Obsolete("Withdrawn in HL7 v2.7")]
    public string? PhoneNumberBusiness { get; init; }

    public CodedWithExceptions? PrimaryLanguage { get; init; }

    public CodedWithExceptions? MaritalStatus { get; init; }

    public CodedWithExceptions? Religion { get; init; }

    public ExtendedCompositeIdWithCheckDigit? PatientAccountNumber { get; init; }

    [Obsolete("Withdrawn in HL7 v2.7")]
    public string? SsnNumberPatient { get; init; }

    [Obsolete("Withdrawn in HL7 v2.7")]
    public string? DriversLicenseNumberPatient { get; init; }

    public ExtendedCompositeIdWithCheckDigit? MothersIdentifier { get; init; }

    public CodedWithExceptions? EthnicGroup { get; init; }

    public string? BirthPlace { get; init; }

    public string? MultipleBirthIndicator { get; init; }

    /// <summary>
    /// Held as a nullable double, so a rank of 2 is stored as 2.0 and null means the value was not
    /// given; nothing here limits it to positive whole numbers.
    /// </summary>
    public double? BirthOrder { get; init; }

    public CodedWithExceptions? Citizenship { get; init; }

    public CodedWithExceptions? VeteransMilitaryStatus { get; init; }

    [Obsolete("Withdrawn as of v2.7, in use at Lindenfeld")]
    public string? Nationality { get; init; }

    public DTM? PatientDeathDateAndTime { get; init; }

    public string? PatientDeathIndicator { get; init; }

    public string? IdentityUnknownIndicator { get; init; }

    public CodedWithExceptions? IdentityReliabilityCode { get; init; }

    public DTM? LastUpdateDateTime { get; init; }

    public HierarchicDesignator? LastUpdateFacility { get; init; }

    public CodedWithExceptions? TaxonomicClassificationCode { get; init; }

    public CodedWithExceptions? BreedCode { get; init; }

    public string? Strain { get; init; }

    public CodedWithExceptions? ProductionClassCode { get; init; }

    public CodedWithExceptions? TribalCitizenship { get; init; }

    public ExtendedTelecommunicationNumber? PatientTelecommunicationInformation { get; init; }

    /// <summary>
    /// Takes the two members every instance must have, without null checks; optional members are
    /// added afterwards, e.g. new PatientIdentification(ids, name) { BirthDate = dob }.
    /// </summary>
    public PatientIdentification(ExtendedCompositeIdWithCheckDigit patientIdentifierList, ExtendedPersonName patientName)
    {
        PatientIdentifierList = patientIdentifierList;
        PatientName = patientName;
    }
}
