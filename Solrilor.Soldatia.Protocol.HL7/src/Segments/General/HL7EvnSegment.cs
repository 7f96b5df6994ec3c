/*
 * Converts the HL7 EVN event segment between an EventType model and seven positional field
 * objects. It either copies the model into fields with SetValue, or parses bytes and casts the
 * fields back into a new EventType.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;
namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;
internal sealed class HL7EvnSegment : HL7Segment
{// EVN does not share a name with its data type
    public override string FrameShortName => "EVN";
    public override int MaxSequence => 7;
    public EventType? Value { get; }
    /// <summary>
    /// Withdrawn and obsolete at position 1, but both constructors still set and read it.
    /// </summary>
    [Obsolete("Withdrawn as of v2.7")] public HL7UnkType EventTypeCode { get; } = new(1, HL7TypeOpt.Withdrawn);
    public HL7DtmType RecordedDateTime { get; } = new(2, HL7TypeOpt.Required);
    public HL7DtmType DateTimePlannedEvent { get; } = new(3, HL7TypeOpt.Optional);
    public HL7CweType EventReasonCode { get; } = new(4, HL7TypeOpt.Optional);
    public HL7XcnType OperatorId { get; } = new(5, HL7TypeOpt.Optional, repeatable: true);
    public HL7DtmType EventOccurred { get; } = new(6, HL7TypeOpt.Optional);

    /// <summary>
    /// Position 7 is the last field, which matches MaxSequence.
    /// </summary>
    public HL7HdType EventFacility { get; } = new(7, HL7TypeOpt.Optional);

    public HL7EvnSegment(EventType? value)
    {
        // A null model returns early, leaving Value null and no field set.
        if (value is null)
        {
            return;
        }
        Value = value;
        EventTypeCode.SetValue(value.EventTypeCode);
        RecordedDateTime.SetValue(value.RecordedDateTime);
        DateTimePlannedEvent.SetValue(value.DateTimePlannedEvent);
        EventReasonCode.SetValue(value.EventReasonCode);
        OperatorId.SetValue(value.OperatorId);
        EventOccurred.SetValue(value.EventOccurred);
        EventFacility.SetValue(value.EventFacility);
    }

    public HL7EvnSegment(in ReadOnlySpan<byte> message)
    {
        Parse(message);
        // RecordedDateTime is the only Required field and goes to the EventType constructor. A
        // null value becomes a new instance from the parameterless constructor, so parsing always
        // yields a Value.
        Value = new(RecordedDateTime.Value ?? new())
        {
            EventTypeCode = ((string)EventTypeCode),
            DateTimePlannedEvent = (DTM)DateTimePlannedEvent,
            EventReasonCode = (CodedWithExceptions)EventReasonCode,
            OperatorId = (ExtendedCompositeIdNumberAndNameForPersons)OperatorId,
            EventOccurred = (DTM)EventOccurred,
            EventFacility = (HierarchicDesignator)EventFacility
        };
    }
}
