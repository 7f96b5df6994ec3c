/*
 * Maps the PT composite, a processing type, between a ProcessingType model and two ID components:
 * the required ProcessingId and the optional ProcessingMode. Both components are created by
 * property initializers, so the constructor only forwards its arguments to the base.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7PtType : HL7Type, IHL7TypeValue<ProcessingType>
{
    public override string Name => "PT";

    public override int MaxSequence => 2;

    /// <summary>
    /// Both components are nested and non-repeating, and both get the range 1..2 as their len
    /// argument.
    /// </summary>
    public HL7IdType ProcessingId { get; } = new(1, HL7TypeOpt.Required, true, false, 1..2);

    public HL7IdType ProcessingMode { get; } = new(2, HL7TypeOpt.Optional, true, false, 1..2);

    public override bool HasValue => Value is not null;
    
    public ProcessingType? Value { get; set; }

    public static implicit operator ProcessingType?(HL7PtType t)
        => t.Value;
    
    /// <summary>
    /// opt has no default here, so callers must always state whether the field is optional. A null
    /// validator becomes a new HL7DefaultValidator.
    /// </summary>
    public HL7PtType(int sequence, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, System.Range? len = null, HL7TypeCLen? cLen = null, HL7DefaultValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new())
    {
    }

    public void SetValue(ProcessingType? value)
    {
        // A null model leaves the current value in place.
        if (value == null) return;
        Value = value;
        ProcessingId.SetValue(value.ProcessingId);
        ProcessingMode.SetValue(value.ProcessingMode);
    }

    /// <summary>
    /// ProcessingType takes the ID as a constructor argument, so an unset component becomes an
    /// empty string rather than null.
    /// </summary>
    protected override void UpdateValue()
        => Value = new ProcessingType(ProcessingId.Value ?? string.Empty)
        {
            ProcessingMode = ProcessingMode
        };
}
