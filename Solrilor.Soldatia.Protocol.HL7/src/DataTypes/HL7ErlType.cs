/*
 * Holds an HL7 ERL message location as six nested children: segment id, segment sequence, and the
 * field, repetition, component and sub-component positions. SetValue pushes a MessageLocation's
 * parts into the children. UpdateValue rebuilds a location from them.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7ErlType : HL7Type, IHL7TypeValue<MessageLocation>
{
    public override string Name => "ERL";
    public override int MaxSequence => 6;
    public override bool HasValue => Value is not null;
    public MessageLocation? Value { get; set; }

    public static implicit operator MessageLocation?(HL7ErlType t) => t.Value;
    
    /// <summary>
    /// Segment ids are three characters long; the range 3..4 excludes its end.
    /// </summary>
    public HL7StType SegmentId { get; } = new(1, HL7TypeOpt.Required, isNested: true, len: 3..4);
    /// <summary>
    /// Segment id and segment sequence are required. Field position and component number are
    /// conditional, and the other two are optional.
    /// </summary>
    public HL7SiType SegmentSequence { get; } = new (2, HL7TypeOpt.Required, isNested: true);
    public HL7SiType FieldPosition { get; } = new (3, HL7TypeOpt.Conditional, isNested: true);
    public HL7SiType FieldRepetition { get; } = new (4, HL7TypeOpt.Optional, isNested: true);
    public HL7SiType ComponentNumber { get; } = new (5, HL7TypeOpt.Conditional, isNested: true);
    public HL7SiType SubComponentNumber { get; } = new (6, HL7TypeOpt.Optional, isNested: true);
    
    public HL7ErlType(int seq, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null) : base(seq, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {

    }
    
    public void SetValue(MessageLocation? value)
    {
        // Null returns early and leaves the current Value and all six children untouched.
        if (value is null)
            return;
            
        Value = value;
        SegmentId.SetValue(value.SegmentId);
        SegmentSequence.SetValue(value.SegmentSequence);
        FieldPosition.SetValue(value.FieldPosition);
        FieldRepetition.SetValue(value.FieldRepetition);
        ComponentNumber.SetValue(value.ComponentNumber);
        SubComponentNumber.SetValue(value.SubComponentNumber);
    }

    protected override void UpdateValue()
    {
        // Both required constructor arguments fall back to empty strings when their child holds no
        // value, so a location can be built before either is set. The four positions are assigned
        // from the children themselves.
        Value = new MessageLocation(SegmentId.Value ?? string.Empty, SegmentSequence.Value ?? string.Empty)
        {
            FieldPosition = FieldPosition,
            FieldRepetition = FieldRepetition,
            ComponentNumber = ComponentNumber,
            SubComponentNumber = SubComponentNumber,
        };
    }
}
