/*
 * Maps an HL7 XCN person identifier-and-name field onto an
 * ExtendedCompositeIdNumberAndNameForPersons model through twenty-five nested components, one for
 * each position from 1 to 25. SetValue copies a model into the components field by field.
 * UpdateValue reverses this by building a fresh model from the components' current values. Both
 * methods cover the same twenty-five fields in the same order, so adding or removing a component
 * means changing the property list, both methods and MaxSequence together.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// A class representing an HL7 Extended Composite ID Number and Name for Persons field
/// </summary>
public class HL7XcnType : HL7Type, IHL7TypeValue<ExtendedCompositeIdNumberAndNameForPersons>
{
	public sealed override string Name => "XCN";

	/// <summary>
	/// Equals the highest component sequence number declared below (25).
	/// </summary>
	public sealed override int MaxSequence => 25;

	public sealed override bool HasValue => Value != null;

	public ExtendedCompositeIdNumberAndNameForPersons? Value { get; set; }

	public static implicit operator ExtendedCompositeIdNumberAndNameForPersons?(HL7XcnType t) => t.Value;

	/// <summary>
	/// Position 1; every component here is optional and flagged as nested.
	/// </summary>
	public HL7StType PersonIdentifier { get; } = new(1, HL7TypeOpt.Optional, isNested: true);

	public HL7FnType FamilyName { get; } = new(2, HL7TypeOpt.Optional, isNested: true);

	public HL7StType GivenName { get; } = new(3, HL7TypeOpt.Optional, isNested: true);

	public HL7StType SecondAndFurtherGivenNamesOrInitialsThereof { get; } = new(4, HL7TypeOpt.Optional, isNested: true);

	public HL7StType Suffix { get; } = new(5, HL7TypeOpt.Optional, isNested: true);

	public HL7StType Prefix { get; } = new(6, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// Kept as an UNK slot so position 7 still holds a component, and its contents pass through
	/// SetValue and UpdateValue as plain text.
	/// </summary>
	[Obsolete("Withdrawn as of v2.7")]
	public HL7UnkType Degree { get; } = new(7, HL7TypeOpt.Optional, isNested: true);

	public HL7CweType SourceTable { get; } = new(8, HL7TypeOpt.Optional, isNested: true);

	public HL7HdType AssigningAuthority { get; } = new(9, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType NameTypeCode { get; } = new(10, HL7TypeOpt.Optional, isNested: true);

	public HL7StType IdentifierCheckDigit { get; } = new(11, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType CheckDigitScheme { get; } = new(12, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType IdentifierTypeCode { get; } = new(13, HL7TypeOpt.Optional, isNested: true);

	public HL7HdType AssigningFacility { get; } = new(14, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType NameRepresentationCode { get; } = new(15, HL7TypeOpt.Optional, isNested: true);

	public HL7CweType NameContext { get; } = new(16, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// Same treatment as Degree: position 17 stays an UNK slot so the later positions keep their
	/// numbers.
	/// </summary>
	[Obsolete("Withdrawn as of v2.7")]
	public HL7UnkType NameValidityRange { get; } = new(17, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType NameAssemblyOrder { get; } = new(18, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// The DTM length is allowed to range from 16 to 48 here, both for this component and for
	/// ExpirationDate.
	/// </summary>
	public HL7DtmType EffectiveDate { get; } = new(19, HL7TypeOpt.Optional, isNested: true, len: 16..48);

	public HL7DtmType ExpirationDate { get; } = new(20, HL7TypeOpt.Optional, isNested: true, len: 16..48);

	public HL7StType ProfessionalSuffix { get; } = new(21, HL7TypeOpt.Optional, isNested: true);

	public HL7CweType AssigningJurisdiction { get; } = new(22, HL7TypeOpt.Optional, isNested: true);

	public HL7CweType AssigningAgencyOrDepartment { get; } = new(23, HL7TypeOpt.Optional, isNested: true);

	public HL7StType SecurityCheck { get; } = new(24, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType SecurityCheckScheme { get; } = new(25, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// Every argument after sequence has a default, so only the position is required; when no
	/// validator is given, an HL7XcnValidator is created.
	/// </summary>
	public HL7XcnType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7XcnValidator? validator = null)
	    : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7XcnValidator())
	{
	}

	public void SetValue(ExtendedCompositeIdNumberAndNameForPersons? value)
	{
		// A null argument returns early, so the previous Value and component contents remain
		// rather than being cleared.
		if (value == null)
			return;

		Value = value;
		PersonIdentifier.SetValue(value.PersonIdentifier);
		FamilyName.SetValue(value.FamilyName);
		GivenName.SetValue(value.GivenName);
		SecondAndFurtherGivenNamesOrInitialsThereof.SetValue(value.SecondAndFurtherGivenNamesOrInitialsThereof);
		Suffix.SetValue(value.Suffix);
		Prefix.SetValue(value.Prefix);
		// Obsolete components are still filled from the model, which keeps positions 7 and 17 in
		// use.
		Degree.SetValue(value.Degree);
		SourceTable.SetValue(value.SourceTable);
		AssigningAuthority.SetValue(value.AssigningAuthority);
		NameTypeCode.SetValue(value.NameTypeCode);
		IdentifierCheckDigit.SetValue(value.IdentifierCheckDigit);
		CheckDigitScheme.SetValue(value.CheckDigitScheme);
		IdentifierTypeCode.SetValue(value.IdentifierTypeCode);
		AssigningFacility.SetValue(value.AssigningFacility);
		NameRepresentationCode.SetValue(value.NameRepresentationCode);
		NameContext.SetValue(value.NameContext);
		NameValidityRange.SetValue(value.NameValidityRange);
		NameAssemblyOrder.SetValue(value.NameAssemblyOrder);
		EffectiveDate.SetValue(value.EffectiveDate);
		ExpirationDate.SetValue(value.ExpirationDate);
		ProfessionalSuffix.SetValue(value.ProfessionalSuffix);
		AssigningJurisdiction.SetValue(value.AssigningJurisdiction);
		AssigningAgencyOrDepartment.SetValue(value.AssigningAgencyOrDepartment);
		SecurityCheck.SetValue(value.SecurityCheck);
		SecurityCheckScheme.SetValue(value.SecurityCheckScheme);
	}

	/// <summary>
	/// Builds a new model rather than editing the existing one. Each component is converted to the
	/// matching property type on assignment, so the result reflects the components as they stand at
	/// the time of the call.
	/// </summary>
	protected override void UpdateValue() => Value = new()
	{
		PersonIdentifier = PersonIdentifier,
		FamilyName = FamilyName,
		GivenName = GivenName,
		SecondAndFurtherGivenNamesOrInitialsThereof = SecondAndFurtherGivenNamesOrInitialsThereof,
		Suffix = Suffix,
		Prefix = Prefix,
		Degree = Degree,
		SourceTable = SourceTable,
		AssigningAuthority = AssigningAuthority,
		NameTypeCode = NameTypeCode,
		IdentifierCheckDigit = IdentifierCheckDigit,
		CheckDigitScheme = CheckDigitScheme,
		IdentifierTypeCode = IdentifierTypeCode,
		AssigningFacility = AssigningFacility,
		NameRepresentationCode = NameRepresentationCode,
		NameContext = NameContext,
		NameValidityRange = NameValidityRange,
		NameAssemblyOrder = NameAssemblyOrder,
		EffectiveDate = EffectiveDate,
		ExpirationDate = ExpirationDate,
		ProfessionalSuffix = ProfessionalSuffix,
		AssigningJurisdiction = AssigningJurisdiction,
		AssigningAgencyOrDepartment = AssigningAgencyOrDepartment,
		SecurityCheck = SecurityCheck,
		SecurityCheckScheme = SecurityCheckScheme
	};
}
