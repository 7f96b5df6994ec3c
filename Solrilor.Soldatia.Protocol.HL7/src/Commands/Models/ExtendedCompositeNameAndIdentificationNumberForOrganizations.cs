/*
 * Every property is init-only and optional. An instance made with new() and no initializer has all
 * of its string and composite properties null.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// XON: an organization. Component 1 (organization name) is held as StreetAddress.
/// </summary>
public class ExtendedCompositeNameAndIdentificationNumberForOrganizations
{
    public string StreetAddress { get; init; }
    public CodedWithExceptions OrganizationNameTypeCode { get; init; }
    /// <summary>
    /// IdNumber and OrganizationIdentifier are separate strings, and nothing here keeps them in
    /// step.
    /// </summary>
    public string IdNumber { get; init; }
    public string IdentifierCheckDigit { get; init; }
    public string CheckDigitScheme { get; init; }
    public HierarchicDesignator AssigningAuthority { get; init; }
    public string IdentifierTypeCode { get; init; }
    public HierarchicDesignator AssigningFacility { get; init; }
    public string NameRepresentationCode { get; init; }
    public string OrganizationIdentifier { get; init; }
}
