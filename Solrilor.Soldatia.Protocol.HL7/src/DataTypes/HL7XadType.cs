/*
 * Holds an extended address in two forms: one model value, and 23 nested component fields numbered
 * 1 to 23. SetValue pushes a model down into every component in sequence order. The UpdateValue
 * override goes the other way and rebuilds the model from the components' current values. HasValue
 * looks only at the model. The withdrawn component 12 is typed as unknown, and the constructor
 * creates it, not an initializer.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// A class representing an HL7 Extended Address field
/// </summary>
public class HL7XadType : HL7Type, IHL7TypeValue<ExtendedAddress>
{
	public sealed override string Name => "XAD";

	/// <summary>
	/// The highest component sequence number below. Each component's number matches its position,
	/// including component 12, which is withdrawn.
	/// </summary>
	public sealed override int MaxSequence => 23;

	/// <summary>
	/// HasValue turns true once SetValue or UpdateValue assigns a model, even if every component
	/// inside that model is empty.
	/// </summary>
	public sealed override bool HasValue => Value != null;

	public ExtendedAddress? Value { get; set; }

	/// <summary>
	/// Lets an enclosing model property take this field directly. UpdateValue below relies on the
	/// same kind of operator for its own composite components. A field with no value yields null.
	/// </summary>
	public static implicit operator ExtendedAddress?(HL7XadType t) => t.Value;

	/// <summary>
	/// StreetAddress is itself a composite, so UpdateValue converts it to its own model rather than
	/// to a string.
	/// </summary>
	public HL7SadType StreetAddress { get; } = new(1, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// Components 2 to 5 are plain text and come back from UpdateValue as strings, so an empty
	/// component gives a null property.
	/// </summary>
	public HL7StType OtherDesignation { get; } = new(2, HL7TypeOpt.Optional, isNested: true);

	public HL7StType City { get; } = new(3, HL7TypeOpt.Optional, isNested: true);

	public HL7StType StateOrProvince { get; } = new(4, HL7TypeOpt.Optional, isNested: true);

	public HL7StType ZipOrPostalCode { get; } = new(5, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// Country, AddressType and the other ID components hold coded text and are also read back as
	/// strings, not as coded models.
	/// </summary>
	public HL7IdType Country { get; } = new(6, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType AddressType { get; } = new(7, HL7TypeOpt.Optional, isNested: true);

	public HL7StType OtherGeographicDesignation { get; } = new(8, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// The CWE components convert to their own models, so a coded value keeps its code and coding
	/// system when it is read back.
	/// </summary>
	public HL7CweType CountyParishCode { get; } = new(9, HL7TypeOpt.Optional, isNested: true);

	public HL7CweType CensusTract { get; } = new(10, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType AddressRepresentationCode { get; } = new(11, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// Has no initializer. The constructor assigns it, the only place a get-only property can be
	/// set.
	/// </summary>
	[Obsolete("Withdrawn as of v2.7")]
	public HL7UnkType AddressValidityRange { get; }

	/// <summary>
	/// The DTM components pass no length limit, so only their own validation bounds them.
	/// </summary>
	public HL7DtmType EffectiveDate { get; } = new(13, HL7TypeOpt.Optional, isNested: true);

	public HL7DtmType ExpirationDate { get; } = new(14, HL7TypeOpt.Optional, isNested: true);

	public HL7CweType ExpirationReason { get; } = new(15, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType TemporaryIndicator { get; } = new(16, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType BadAddressIndicator { get; } = new(17, HL7TypeOpt.Optional, isNested: true);

	public HL7IdType AddressUsage { get; } = new(18, HL7TypeOpt.Optional, isNested: true);

	public HL7StType Addressee { get; } = new(19, HL7TypeOpt.Optional, isNested: true);

	public HL7StType Comment { get; } = new(20, HL7TypeOpt.Optional, isNested: true);

	public HL7NmType PreferenceOrder { get; } = new(21, HL7TypeOpt.Optional, isNested: true);

	public HL7CweType ProtectionCode { get; } = new(22, HL7TypeOpt.Optional, isNested: true);

	public HL7EiType AddressIdentifier { get; } = new(23, HL7TypeOpt.Optional, isNested: true);

	/// <summary>
	/// Every parameter except sequence has a default. A null validator is replaced with a new
	/// HL7XadValidator, so the base always receives one.
	/// </summary>
	public HL7XadType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7XadValidator? validator = null)
	    : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7XadValidator())
	{
	    // Without this line AddressValidityRange would stay null, and both SetValue and
	    // UpdateValue would throw when they reach it.
	    AddressValidityRange = new(12, HL7TypeOpt.Optional, isNested: true);
	}

	/// <summary>
	/// Copies each part of the model into its component, in sequence order. A null value is ignored
	/// and leaves Value and all components unchanged.
	/// </summary>
	public void SetValue(ExtendedAddress? value)
	{
		if (value == null)
			return;

		// Value keeps the caller's object itself, not a copy. It is assigned before the components
		// are filled.
		Value = value;
		// The nested street address model is handed to HL7SadType, which splits it into that
		// type's own components.
		StreetAddress.SetValue(value.StreetAddress);
		OtherDesignation.SetValue(value.OtherDesignation);
		City.SetValue(value.City);
		StateOrProvince.SetValue(value.StateOrProvince);
		ZipOrPostalCode.SetValue(value.ZipOrPostalCode);
		Country.SetValue(value.Country);
		AddressType.SetValue(value.AddressType);
		OtherGeographicDesignation.SetValue(value.OtherGeographicDesignation);
		CountyParishCode.SetValue(value.CountyParishCode);
		CensusTract.SetValue(value.CensusTract);
		AddressRepresentationCode.SetValue(value.AddressRepresentationCode);
		// The withdrawn component is still copied, so a value supplied for it survives a round
		// trip through UpdateValue.
		AddressValidityRange.SetValue(value.AddressValidityRange);
		EffectiveDate.SetValue(value.EffectiveDate);
		ExpirationDate.SetValue(value.ExpirationDate);
		ExpirationReason.SetValue(value.ExpirationReason);
		TemporaryIndicator.SetValue(value.TemporaryIndicator);
		BadAddressIndicator.SetValue(value.BadAddressIndicator);
		AddressUsage.SetValue(value.AddressUsage);
		Addressee.SetValue(value.Addressee);
		Comment.SetValue(value.Comment);
		// PreferenceOrder is numeric, unlike the text components around it.
		PreferenceOrder.SetValue(value.PreferenceOrder);
		ProtectionCode.SetValue(value.ProtectionCode);
		AddressIdentifier.SetValue(value.AddressIdentifier);
	}

	/// <summary>
	/// Rebuilds Value from the components. The string? casts turn text components into plain
	/// strings. The other components convert to their model types through their own implicit
	/// operators. PreferenceOrder is read through its Value.
	/// </summary>
	protected override void UpdateValue() => Value = new()
	{
		StreetAddress = StreetAddress,
		OtherDesignation = (string?)OtherDesignation,
		City = (string?)City,
		StateOrProvince = (string?)StateOrProvince,
		ZipOrPostalCode = (string?)ZipOrPostalCode,
		Country = (string?)Country,
		AddressType = (string?)AddressType,
		OtherGeographicDesignation = (string?)OtherGeographicDesignation,
		CountyParishCode = CountyParishCode,
		CensusTract = CensusTract,
		AddressRepresentationCode = (string?)AddressRepresentationCode,
		AddressValidityRange = (string?)AddressValidityRange,
		EffectiveDate = EffectiveDate,
		ExpirationDate = ExpirationDate,
		ExpirationReason = ExpirationReason,
		TemporaryIndicator = (string?)TemporaryIndicator,
		BadAddressIndicator = (string?)BadAddressIndicator,
		AddressUsage = (string?)AddressUsage,
		Addressee = (string?)Addressee,
		Comment = (string?)Comment,
		PreferenceOrder = PreferenceOrder.Value,
		ProtectionCode = ProtectionCode,
		AddressIdentifier = AddressIdentifier
	};
}
