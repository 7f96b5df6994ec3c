/*
 * Models an HL7 VID version identifier as three nested components at positions 1 to 3, matching
 * MaxSequence. SetValue pushes a whole VersionIdentifier down into the components, while
 * UpdateValue goes the other way and rebuilds Value from whatever the components currently hold.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// A class representing an HL7 Version Identifier field
/// </summary>
public class HL7VidType : HL7Type, IHL7TypeValue<VersionIdentifier>
{
	public sealed override string Name => "VID";

	public sealed override int MaxSequence => 3;

	public sealed override bool HasValue => Value != null;

	public VersionIdentifier? Value { get; set; }

	public static implicit operator VersionIdentifier?(HL7VidType t) => t.Value;

	/// <summary>
	/// Required, with a length range of 3 to 6 characters.
	/// </summary>
	public HL7IdType VersionId { get; } = new(1, HL7TypeOpt.Required, isNested: true, len: 3..6);

	public HL7CweType InternationalizationCode { get; } = new(2, HL7TypeOpt.Optional, isNested: true);

	public HL7CweType InternationalVersionId { get; } = new(3, HL7TypeOpt.Optional, isNested: true);

	public HL7VidType(int sequence, HL7TypeOpt opt, bool isNested = default, bool repeatable = default, Range? len = default, HL7TypeCLen cLen = default,
    // ReSharper disable once ConditionalAccessQualifierIsNonNullableAccordingToAPIContract
    IValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
	{
	}

	public void SetValue(VersionIdentifier? value)
	{
		// A null argument leaves the current Value and components untouched rather than clearing
		// them.
		if (value == null)
			return;

		Value = value;
		VersionId.SetValue(value.VersionId);
		InternationalizationCode.SetValue(value.InternationalizationCode);
		InternationalVersionId.SetValue(value.InternationalVersionId);
	}

	/// <summary>
	/// A missing VersionId becomes an empty string, because the VersionIdentifier constructor takes
	/// it as an argument; the two CWE components are converted to the model's property types on
	/// assignment.
	/// </summary>
	protected override void UpdateValue() => Value = new(VersionId.Value ?? string.Empty)
	{
		InternationalizationCode = InternationalizationCode,
		InternationalVersionId = InternationalVersionId
	};
}
