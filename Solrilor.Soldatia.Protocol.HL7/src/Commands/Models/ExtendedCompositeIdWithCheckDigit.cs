/*
 * Represents a CX identifier. Its two constructor-fixed parts are get-only and the rest are
 * init-only, so an instance stays unchanged once it is built.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// CX: the id number and identifier type code are fixed at construction.
/// </summary>
public class ExtendedCompositeIdWithCheckDigit
{
    public string IdNumber { get; }
    public string IdentifierCheckDigit { get; init; }
    public string CheckDigitScheme { get; init; }
    public HierarchicDesignator AssigningAuthority { get; init; }
    public string IdentifierTypeCode { get; }
    public HierarchicDesignator AssigningFacility { get; init; }
    /// <summary>
    /// The effective and expiration dates are DT values, not the DTM used by the person and name
    /// composites.
    /// </summary>
    public DT EffectiveDate { get; init; }
    public DT ExpirationDate { get; init; }
    public CodedWithExceptions AssigningJurisdiction { get; init; }
    public CodedWithExceptions AssigningAgencyOrDepartment { get; init; }
    public string SecurityCheck { get; init; }
    public string SecurityCheckScheme { get; init; }

    /// <summary>
    /// Both arguments are assigned by tuple deconstruction and stored as given; null or empty
    /// strings are not rejected.
    /// </summary>
    public ExtendedCompositeIdWithCheckDigit(string idNumber, string identifierTypeCode)
        => (IdNumber, IdentifierTypeCode) = (idNumber, identifierTypeCode);
}
