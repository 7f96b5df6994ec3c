/*
 * Maps the SN composite, a structured numeric, between a StructuredNumeric model and four
 * components: an ST comparator, a first number, an ST separator or suffix, and a second number.
 * The components are created by property initializers, and SetValue copies a model into them.
 * UpdateValue builds a new model back, reading the two numbers through their Value property and
 * the two strings through the ST conversion. HL7SnValidator is the default validator.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7SnType : HL7Type, IHL7TypeValue<StructuredNumeric>
{
    public override string Name => "SN";

    public override int MaxSequence => 4;

    /// <summary>
    /// The comparator gets 1..3 as its len range, one wider than the 1..2 given to the separator
    /// below.
    /// </summary>
    public HL7StType Comparator { get; } = new(1, HL7TypeOpt.Optional, true, false, 1..3);

    public HL7NmType Num1 { get; } = new(2, HL7TypeOpt.Optional, true);

    public HL7StType SeparatorSuffix { get; } = new(3, HL7TypeOpt.Optional, true, false, 1..2);

    public HL7NmType Num2 { get; } = new(4, HL7TypeOpt.Optional, true);
    
    public override bool HasValue => Value is not null;
    
    public StructuredNumeric? Value { get; set; }

    public static implicit operator StructuredNumeric?(HL7SnType t)
        => t.Value;

    public HL7SnType(int seq, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, System.Range? len = null, HL7TypeCLen? cLen = null, HL7SnValidator? validator = null) : base(seq, opt, isNested, repeatable, len, cLen, validator ?? new HL7SnValidator())
    {
    }

    public void SetValue(StructuredNumeric? value)
    {
        // A null model keeps the previous model and component contents.
        if (value == null) return;
        Value = value;
        Comparator.SetValue(value.Comparator);
        Num1.SetValue(value.Num1);
        SeparatorSuffix.SetValue(value.SeparatorSuffix);
        Num2.SetValue(value.Num2);
    }

    /// <summary>
    /// Allocates a new StructuredNumeric on each call from the four components' current values.
    /// </summary>
    protected override void UpdateValue()
        => Value = new StructuredNumeric
        {
            Comparator = Comparator,
            Num1 = Num1.Value,
            SeparatorSuffix = SeparatorSuffix,
            Num2 = Num2.Value
        };
}
