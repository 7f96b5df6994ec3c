/*
 * Wraps the SI type, a single string kept both in Value and in one inner ST component named Id. It
 * is validated by HL7SiValidator unless another validator is given.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7SiType : HL7Type, IHL7TypeValue<string>
{
    public override string Name => "SI";

    public override int MaxSequence => 1;

    /// <summary>
    /// Id uses position 0, is required and nested, takes 1..5 as its len range, and takes an
    /// HL7TypeCLen built from 4 and false. It is created once per instance.
    /// </summary>
    public HL7StType Id { get; } = new(0, Components.HL7TypeOpt.Required, true, false, 1..5, new HL7TypeCLen(4, false));

    public override bool HasValue => Value is not null;

    public string? Value { get; set; }

    public static implicit operator string?(HL7SiType t)
        => t.Value;

    public HL7SiType(int sequence, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, System.Range? len = null, HL7TypeCLen? cLen = null, HL7SiValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7SiValidator())
    {
    }

    /// <summary>
    /// Unlike the composite types, a null value is not ignored: it clears Value and is passed on to
    /// Id.
    /// </summary>
    public void SetValue(string? value)
    {
        Value = value;
        Id.SetValue(value);
    }


    /// <summary>
    /// Copies the Id string back, so Value follows whatever Id holds after an update.
    /// </summary>
    protected override void UpdateValue()
        => Value = Id.Value;
}
