/*
 * Maps the SRT composite, a sort order, between a SortOrder model and two components: a required
 * ST naming the field to sort by and an optional ID giving the sequencing. SetValue copies a model
 * into them and UpdateValue rebuilds a new model from them.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7SrtType : HL7Type, IHL7TypeValue<SortOrder>
{
    public override string Name => "SRT";

    public override int MaxSequence => 2;

    /// <summary>
    /// The sort-by field is required and gets 6..13 as its len range; sequencing gets 1..3.
    /// </summary>
    public HL7StType SortByField { get; } = new(1, Components.HL7TypeOpt.Required, true, false, 6..13);

    public HL7IdType Sequencing { get; } = new(2, HL7TypeOpt.Optional, true, false, 1..3);
    
    public override bool HasValue => Value is not null;
    
    public SortOrder? Value { get; set; }

    public static implicit operator SortOrder?(HL7SrtType t)
        => t.Value;

    /// <summary>
    /// The validator argument is forwarded unchanged. No default validator is substituted, unlike
    /// in HL7SnType or HL7RptType.
    /// </summary>
    public HL7SrtType(int seq, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, System.Range? len = null, HL7TypeCLen? cLen = null, HL7DefaultValidator? validator = null) : base(seq, opt, isNested, repeatable, len, cLen, validator)
    {
    }

    public void SetValue(SortOrder? value)
    {
        // A null model is ignored.
        if (value == null) return;
        Value = value;
        SortByField.SetValue(value.SortByField);
        Sequencing.SetValue(value.Sequencing);
    }

    /// <summary>
    /// SortOrder takes the field name as a constructor argument, so an unset component becomes an
    /// empty string.
    /// </summary>
    protected override void UpdateValue()
        => Value = new SortOrder(SortByField.Value ?? string.Empty)
        {
            Sequencing = Sequencing
        };
}
