/*
 * Carries PD1 additional demographics, every part init-only and null unless set. Its effective,
 * verification and retirement dates use the DT type, while NotesAndComments and the name
 * composites use DTM.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// PD1: every part is optional.
/// </summary>
public class PatientAdditionalDemographic
{
    public CodedWithExceptions LivingDependency { get; init; }
    public CodedWithExceptions LivingArrangement { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations PatientPrimaryFacility { get; init; }
    /// <summary>
    /// Held as one string, unlike the organization and id composites around it, so its parts are
    /// not separated.
    /// </summary>
    public string PatientPrimaryCareProviderNameAndIdNo { get; init; }
    public CodedWithExceptions StudentIndicator { get; init; }
    public CodedWithExceptions Handicap { get; init; }
    public CodedWithExceptions LivingWillCode { get; init; }
    public CodedWithExceptions OrganDonorCode { get; init; }
    public string SeparateBill { get; init; }
    /// <summary>
    /// Setting this needs an ExtendedCompositeIdWithCheckDigit, which takes an id number and a type
    /// code in its constructor.
    /// </summary>
    public ExtendedCompositeIdWithCheckDigit DuplicatePatient { get; init; }
    public CodedWithExceptions PublicityCode { get; init; }
    public string ProtectionIndicator { get; init; }
    public DT ProtectionIndicatorEffectiveDate { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations PlaceOfWorship { get; init; }
    public CodedWithExceptions AdvanceDirectiveCode { get; init; }
    public CodedWithExceptions ImmunizationRegistryStatus { get; init; }
    public DT ImmunizationRegistryStatusEffectiveDate { get; init; }
    public DT PublicityCodeEffectiveDate { get; init; }
    public CodedWithExceptions MilitaryBranch { get; init; }
    public CodedWithExceptions MilitaryRankGrade { get; init; }
    public CodedWithExceptions MilitaryStatus { get; init; }
    public DT AdvanceDirectiveLastVerifiedDate { get; init; }
    public DT RetirementDate { get; init; }
}
