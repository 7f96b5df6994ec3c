/*
 * Maps an HL7 XON organization name-and-identifier field onto an
 * ExtendedCompositeNameAndIdentificationNumberForOrganizations model through ten nested components
 * at positions 1 to 10. SetValue spreads a model over the components, and UpdateValue gathers the
 * components back into a new model. Both cover the same ten fields, including the three withdrawn
 * ones kept as UNK slots. The using alias fixes HierarchicDesignator to the Commands.Models type.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;
using HierarchicDesignator = Solrilor.Soldatia.Protocol.HL7.Commands.Models.HierarchicDesignator;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// A class representing an HL7 Extended Composite Name and Identification Number for Organizations field
/// </summary>
public class HL7XonType : HL7Type, IHL7TypeValue<ExtendedCompositeNameAndIdentificationNumberForOrganizations>
{
	public sealed override string Name => "XON";

	public sealed override int MaxSequence => 10;

	public sealed override bool HasValue => Value != null;

	public ExtendedCompositeNameAndIdentificationNumberForOrganizations? Value { get; set; }

	public static implicit operator ExtendedCompositeNameAndIdentificationNumberForOrganizations?(HL7XonType t) => t.Value;

	public HL7StType StreetAddress { get; } = new(1, HL7TypeOpt.Optional, isNested: true);

	public HL7CweType OrganizationNameTypeCode { get; } = new(2, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// Positions 3 to 5 are withdrawn but kept as UNK slots, so positions 6 onward keep their
	/// numbers and their text still passes through.
	/// </summary>
	[Obsolete("Withdrawn as of v2.7")]
	public HL7UnkType IdNumber { get; } = new(3, HL7TypeOpt.Optional, isNested: true);

	[Obsolete("Withdrawn as of v2.7")]
	public HL7UnkType IdentifierCheckDigit { get; } = new(4, HL7TypeOpt.Optional, isNested: true);

	[Obsolete("Withdrawn as of v2.7")]
	public HL7UnkType CheckDigitScheme { get; } = new(5, HL7TypeOpt.Optional, isNested: true);

	public HL7HdType AssigningAuthority { get; } = new(6, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType IdentifierTypeCode { get; } = new(7, HL7TypeOpt.Optional, isNested: true);

	public HL7HdType AssigningFacility { get; } = new(8, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType NameRepresentationCode { get; } = new(9, HL7TypeOpt.Optional, isNested: true);

	public HL7StType OrganizationIdentifier { get; } = new(10, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// Every argument after sequence has a default; when no validator is given, an
	/// HL7DefaultValidator is used.
	/// </summary>
	public HL7XonType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null)
	    : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
	{
	}

	public void SetValue(ExtendedCompositeNameAndIdentificationNumberForOrganizations? value)
	{
		// Null input returns early and leaves the earlier Value and components in place.
		if (value == null)
			return;

		Value = value;
		StreetAddress.SetValue(value.StreetAddress);
		OrganizationNameTypeCode.SetValue(value.OrganizationNameTypeCode);
		IdNumber.SetValue(value.IdNumber);
		IdentifierCheckDigit.SetValue(value.IdentifierCheckDigit);
		CheckDigitScheme.SetValue(value.CheckDigitScheme);
		AssigningAuthority.SetValue(value.AssigningAuthority);
		IdentifierTypeCode.SetValue(value.IdentifierTypeCode);
		AssigningFacility.SetValue(value.AssigningFacility);
		NameRepresentationCode.SetValue(value.NameRepresentationCode);
		OrganizationIdentifier.SetValue(value.OrganizationIdentifier);
	}

	/// <summary>
	/// The (string?) casts select each simple component's string conversion for properties typed as
	/// strings. The CWE and HD components are assigned directly and converted to the model's
	/// composite types.
	/// </summary>
	protected override void UpdateValue() => Value = new()
	{
		StreetAddress = (string?)StreetAddress,
		OrganizationNameTypeCode = OrganizationNameTypeCode,
		IdNumber = (string?)IdNumber,
		IdentifierCheckDigit = (string?)IdentifierCheckDigit,
		CheckDigitScheme = (string?)CheckDigitScheme,
		AssigningAuthority = AssigningAuthority,
		IdentifierTypeCode = (string?)IdentifierTypeCode,
		AssigningFacility = AssigningFacility,
		NameRepresentationCode = (string?)NameRepresentationCode,
		OrganizationIdentifier = (string?)OrganizationIdentifier
	};
}
