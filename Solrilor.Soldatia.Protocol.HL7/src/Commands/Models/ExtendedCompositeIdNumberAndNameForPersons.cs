/*
 * Holds an XCN person composite as a flat set of init-only properties. An instance is filled
 * through an object initializer and cannot change afterwards. Any property left out stays null,
 * and nothing here checks that the identifier and name parts fit together.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// XCN: a person with an identifier. Every component is optional.
/// </summary>
public class ExtendedCompositeIdNumberAndNameForPersons
{
    public string PersonIdentifier { get; init; }
    /// <summary>
    /// Unlike ExtendedPersonName, this family name may be left null. When it is set, FamilyName
    /// still requires a surname at construction.
    /// </summary>
    public FamilyName FamilyName { get; init; }
    public string GivenName { get; init; }
    public string SecondAndFurtherGivenNamesOrInitialsThereof { get; init; }
    public string Suffix { get; init; }
    public string Prefix { get; init; }
    public string Degree { get; init; }
    public CodedWithExceptions SourceTable { get; init; }
    public HierarchicDesignator AssigningAuthority { get; init; }
    public string NameTypeCode { get; init; }
    public string IdentifierCheckDigit { get; init; }
    public string CheckDigitScheme { get; init; }
    public string IdentifierTypeCode { get; init; }
    public HierarchicDesignator AssigningFacility { get; init; }
    public string NameRepresentationCode { get; init; }
    public CodedWithExceptions NameContext { get; init; }
    public string NameValidityRange { get; init; }
    public string NameAssemblyOrder { get; init; }
    /// <summary>
    /// These dates use DTM, while the CX composite uses DT for its effective and expiration dates.
    /// </summary>
    public DTM EffectiveDate { get; init; }
    public DTM ExpirationDate { get; init; }
    public string ProfessionalSuffix { get; init; }
    public CodedWithExceptions AssigningJurisdiction { get; init; }
    public CodedWithExceptions AssigningAgencyOrDepartment { get; init; }
    public string SecurityCheck { get; init; }
    public string SecurityCheckScheme { get; init; }
}
