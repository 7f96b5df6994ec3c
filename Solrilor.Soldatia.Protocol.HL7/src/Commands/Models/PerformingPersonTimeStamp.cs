/*
 * Flattens a person's identifier, name parts and assigning details into one object, together with
 * the time an action was performed. It has no constructor, and every member is optional and
 * init-only. An instance can therefore be built with any subset of the parts, and none can change
 * after initialization.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class PerformingPersonTimeStamp
{
    public string? PersonIdentifier { get; init; }
    /// <summary>
    /// The family name is its own FamilyName object, while the other name parts are plain strings.
    /// </summary>
    public FamilyName? FamilyName { get; init; }
    public string? GivenName { get; init; }
    public string? SecondAndFurtherGivenNamesOrInitialsThereof { get; init; }
    public string? Suffix { get; init; }
    public string? Prefix { get; init; }
    /// <summary>
    /// Obsolete members can still be set; each reference only raises a build warning.
    /// </summary>
    [Obsolete("Withdrawn as of v2.7")]
    public string? Degree { get; init; }
    [Obsolete("Withdrawn as of v2.9")]
    public CodedWithExceptions? SourceTable { get; init; }
    public HierarchicDesignator? AssigningAuthority { get; init; }
    public string? NameTypeCode { get; init; }
    public string? IdentifierCheckDigit { get; init; }
    public string? CheckDigitScheme { get; init; }
    public string? IdentifierTypeCode { get; init; }
    public HierarchicDesignator? AssigningFacility { get; init; }
    /// <summary>
    /// This timestamp, EffectiveDate and ExpirationDate are independent DTM values; none is derived
    /// from another.
    /// </summary>
    public DTM? DateTimeActionPerformed { get; init; }
    public string? NameRepresentationCode { get; init; }
    public CodedWithExceptions? NameContext { get; init; }
    [Obsolete("Withdrawn as of v2.7")]
    public string? NameValidityRange { get; init; }
    public string? NameAssemblyOrder { get; init; }
    public DTM? EffectiveDate { get; init; }
    public DTM? ExpirationDate { get; init; }
    public string? ProfessionalSuffix { get; init; }
    public CodedWithExceptions? AssigningJurisdiction { get; init; }
    public CodedWithExceptions? AssigningAgencyOrDepartment { get; init; }
    public string? SecurityCheck { get; init; }
    public string? SecurityCheckScheme { get; init; }
}
