/*
 * Represents an XPN person name with one get-only required part and init-only optional parts. Once
 * the name is built, none of its parts can change.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// XPN: the family name is required and fixed at construction.
/// </summary>
public class ExtendedPersonName
{
    public FamilyName FamilyName { get; }
    public string GivenName { get; init; }
    public string SecondAndFurtherGivenNamesOrInitialsThereof { get; init; }
    public string Suffix { get; init; }
    public string Prefix { get; init; }
    public string Degree { get; init; }
    public string NameTypeCode { get; init; }
    public string NameRepresentationCode { get; init; }
    public CodedWithExceptions NameContext { get; init; }
    public string NameValidityRange { get; init; }
    public string NameAssemblyOrder { get; init; }
    public DTM EffectiveDate { get; init; }
    public DTM ExpirationDate { get; init; }
    public string ProfessionalSuffix { get; init; }
    public string CalledBy { get; init; }

    /// <summary>
    /// Stores the reference as given. Passing null is not rejected, which leaves the required part
    /// null.
    /// </summary>
    public ExtendedPersonName(FamilyName familyName) => FamilyName = familyName;
}
