/*
 * Holds an SNM value as a single string with no components. Parse stores the text both as the raw
 * message and as Value, and ToString writes Value back out.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7SnmType : HL7Type, IHL7TypeValue<string>
{
    public override string Name => "SNM";

    public override int MaxSequence => 1;

    public override bool HasValue => Value is not null;

    public string? Value { get; set; }
    
    public HL7SnmType(int sequence, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, System.Range? len = null, HL7TypeCLen? cLen = null, HL7SnmValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7SnmValidator())
    {
    }

    /// <summary>
    /// For null input, RawMessage becomes an empty string while Value stays null, so HasValue is
    /// false in that case.
    /// </summary>
    public override void Parse(string? message)
    {
        RawMessage = message ?? string.Empty;
        SetValue(message);
    }
    
    public void SetValue(string? value)
        => Value = value;

    /// <summary>
    /// Left empty because Value is the only state, and Parse and SetValue already set it directly.
    /// </summary>
    protected override void UpdateValue()
    {
    }

    /// <summary>
    /// Returns an empty string instead of null when no value is set.
    /// </summary>
    public override string ToString()
        => Value ?? string.Empty;
}
