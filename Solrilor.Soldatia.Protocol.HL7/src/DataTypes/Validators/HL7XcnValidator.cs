/*
 * Adds rules for HL7XcnType on top of the shared checks: each lambda gives a message when its mix
 * of populated components fails, and an empty string otherwise.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7XcnValidator : HL7TypeValidator, IValidator
{
	/// <summary>
	/// The first two rules fire together, so a value with neither PersonIdentifier nor FamilyName
	/// gets two messages. When PersonIdentifier is present, AssigningAuthority,
	/// AssigningJurisdiction and AssigningAgencyOrDepartment are checked as a group: if all three
	/// are empty, three rules report, and filling any one of them clears all three. NameTypeCode is
	/// needed only when FamilyName is present, and IdentifierTypeCode only when PersonIdentifier is
	/// present.
	/// </summary>
	protected static readonly Func<HL7XcnType, string>[] Rules =
	{
		x => !x.PersonIdentifier.HasValue && !x.FamilyName.HasValue
			? $"{x.PersonIdentifier.GetIdentifier(x.Name)} is required if {x.FamilyName.GetIdentifier(x.Name)} is not populated."
			: "",
		x => !x.FamilyName.HasValue && !x.PersonIdentifier.HasValue
			? $"{x.FamilyName.GetIdentifier(x.Name)} is required if {x.PersonIdentifier.GetIdentifier(x.Name)} is not populated."
			: "",
		x => !x.AssigningAuthority.HasValue && x.PersonIdentifier.HasValue && !x.AssigningJurisdiction.HasValue && !x.AssigningAgencyOrDepartment.HasValue
			? $"{x.FamilyName.GetIdentifier(x.Name)} As of v 2.7, the Assigning Authority is conditional. It is required if XCN.1 is populated and neither XCN.22 nor XCN.23 are populated"
			: "",
		x => !x.NameTypeCode.HasValue && x.FamilyName.HasValue
			? $"{x.NameTypeCode.GetIdentifier(x.Name)} As of v 2.7, XCN.10 is conditional. It is required if XCN.2 is populated."
			: "",
		x => !x.IdentifierTypeCode.HasValue && x.PersonIdentifier.HasValue
			? $"{x.IdentifierTypeCode.GetIdentifier(x.Name)} As of v 2.7, XCN.13 is conditional. It is required if XCN.1 is populated."
			: "",
		x => !x.AssigningJurisdiction.HasValue && x.PersonIdentifier.HasValue && !x.AssigningAuthority.HasValue && !x.AssigningAgencyOrDepartment.HasValue
			? $"{x.AssigningJurisdiction.GetIdentifier(x.Name)} As of v 2.7, the Assigning Jurisdiction is conditional. It is required if XCN.1 is populated and neither XCN.9 nor XCN.23 are populated."
			: "",
		x => !x.AssigningAgencyOrDepartment.HasValue && x.PersonIdentifier.HasValue && !x.AssigningAuthority.HasValue && !x.AssigningJurisdiction.HasValue
			? $"{x.AssigningAgencyOrDepartment.GetIdentifier(x.Name)} As of v 2.7, the Assigning Jurisdiction is conditional. It is required if XCN.1 is populated and neither XCN.9 nor XCN.22 are populated."
			: ""
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7XcnType xcn ? Validate(xcn, Rules) : Validate(type);
	}
}
