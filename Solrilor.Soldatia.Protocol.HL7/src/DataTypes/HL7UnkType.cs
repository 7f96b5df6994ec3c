/*
 * Stores a field of unknown HL7 type verbatim: Parse copies the raw input into both RawMessage
 * (empty when null) and Value, and ToString returns Value or an empty string.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// A class representing an HL7 Unknown field
/// </summary>
public class HL7UnkType : HL7Type, IHL7TypeValue<string>
{
	public sealed override string Name => "UNK";

	public sealed override int MaxSequence => 1;

	public sealed override bool HasValue => Value != null;

	public string? Value { get; set; }

	public static implicit operator string?(HL7UnkType t) => t.Value;

	/// <summary>
	/// The validator argument reaches the base constructor as given; no default validator is
	/// supplied here, so a null argument stays null.
	/// </summary>
	public HL7UnkType(int sequence, HL7TypeOpt opt, bool isNested = default, bool repeatable = default, Range? len = default, HL7TypeCLen? cLen = default,
    // ReSharper disable once ConditionalAccessQualifierIsNonNullableAccordingToAPIContract
    HL7DefaultValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator)
	{
	}

	public override void Parse(string? message)
	{
		RawMessage = message ?? "";
		// Value stays null for null input, so HasValue is false in that case.
		Value = message;
	}

	public void SetValue(string? value) => Value = value;

	protected override void UpdateValue()
	{
	}

	public override string ToString() => Value ?? string.Empty;
}
