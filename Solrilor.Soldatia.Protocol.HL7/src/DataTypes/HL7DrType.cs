/*
 * Holds an HL7 DR date-time range, with the start at sequence 1 and the end at 2, both optional
 * date-time components. SetValue copies a DateTimeRange into them, and UpdateValue rebuilds the
 * range from them. HL7DefaultValidator applies when no validator is given.
 */
namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7DrType : HL7Type, IHL7TypeValue<DateTimeRange>
{
    public override string Name => "DR";

    public override int MaxSequence => 2;

    public override bool HasValue => Value != default;

    public DateTimeRange? Value { get; set; }

    public static implicit operator DateTimeRange?(HL7DrType t) => t.Value;

    public HL7DtmType RangeStartDateTime { get; } = new(1, HL7TypeOpt.Optional, true);

    public HL7DtmType RangeEndDateTime { get; } = new(2, HL7TypeOpt.Optional, true);
    
    /// <summary>
    /// Unlike DLD, opt has no default here and must always be passed.
    /// </summary>
    public HL7DrType(int sequence, HL7TypeOpt opt, bool isNested=false, 
        bool repeatable=false, Range? len = default,
        HL7TypeCLen? cLen = default, IValidator? validator = null) 
        : base(sequence, opt, isNested, repeatable, len, cLen, validator??new HL7DefaultValidator()) {}

    public void SetValue(DateTimeRange? value) {
        // Null leaves the current range untouched rather than clearing it.
        if (value == default) return;

        this.Value = value;
        RangeStartDateTime.SetValue(value.RangeStartDateTime);
        RangeEndDateTime.SetValue(value.RangeEndDateTime);
    }

    protected override void UpdateValue() => Value = new () {
        RangeStartDateTime = RangeStartDateTime,
        RangeEndDateTime = RangeEndDateTime
    };
}
