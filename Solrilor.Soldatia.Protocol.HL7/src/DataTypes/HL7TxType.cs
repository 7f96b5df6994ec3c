/*
 * Holds an HL7 TX text field as an unparsed string: Parse keeps the raw input and copies it
 * unchanged into Value, and ToString writes Value back, with null becoming an empty string.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// A class representing an HL7 Text Data field
/// </summary>
public class HL7TxType : HL7Type, IHL7TypeValue<string>
{
	public sealed override string Name => "TX";

	public sealed override int MaxSequence => 1;

	/// <summary>
	/// An empty string still counts as a value; only null means absent.
	/// </summary>
	public sealed override bool HasValue => Value != null;

	public string? Value { get; set; }

	public static implicit operator string?(HL7TxType t) => t.Value;

	public HL7TxType(int sequence, HL7TypeOpt opt, bool isNested = default, bool repeatable = default, Range? len = default, HL7TypeCLen? cLen = default,
    // ReSharper disable once ConditionalAccessQualifierIsNonNullableAccordingToAPIContract
    IValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
	{
	}

	public override void Parse(string? message)
	{
		RawMessage = message ?? string.Empty;
		Value = message;
	}

	public void SetValue(string? value) => Value = value;

	/// <summary>
	/// Nothing to do here, since Parse and SetValue write Value directly and there are no
	/// components.
	/// </summary>
	protected override void UpdateValue()
	{
	}

	public override string ToString() => Value ?? string.Empty;
}
