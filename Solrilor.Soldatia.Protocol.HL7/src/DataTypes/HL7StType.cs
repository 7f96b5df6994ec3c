/*
 * Holds an ST value, a plain string with no components, which the composites here use for many of
 * their components. Parse and SetValue both store the string directly in Value.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7StType : HL7Type, IHL7TypeValue<string>
{
    public override string Name => "ST";

    public override int MaxSequence => 1;

    public override bool HasValue => Value is not null;

    public string? Value { get; set; }
    
    /// <summary>
    /// This conversion lets composites assign an HL7StType straight to a string? model property.
    /// </summary>
    public static implicit operator string?(HL7StType t)
        => t.Value;

    /// <summary>
    /// Every parameter except sequence has a default, so composites can create one from a position
    /// alone. The validator is forwarded as given.
    /// </summary>
    public HL7StType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, System.Range? len = null, HL7TypeCLen? cLen = null, HL7DefaultValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator)
    {
    }

    /// <summary>
    /// For null input, RawMessage becomes empty while Value becomes null.
    /// </summary>
    public override void Parse(string? message)
    {
        RawMessage = message ?? string.Empty;
        SetValue(message);
    }
    
    public void SetValue(string? value)
        => Value = value;

    /// <summary>
    /// Empty because there are no components to read from.
    /// </summary>
    protected override void UpdateValue()
    {
    }

    /// <summary>
    /// Never returns null; an unset value gives an empty string.
    /// </summary>
    public override string ToString()
        => Value ?? string.Empty;
}
