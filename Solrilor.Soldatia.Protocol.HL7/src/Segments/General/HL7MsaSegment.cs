using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;


namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;

/// <summary>
/// A type represents a message acknowledgment segment
/// </summary>
internal sealed class HL7MsaSegment : HL7Segment
{
    /// <summary>
    /// Returns the shortname of the frame
    /// </summary>
    public override string FrameShortName { get; } = "MSA";
    
    /// <summary>
    /// Returns the max sequence the frame
    /// </summary>
    public override int MaxSequence { get; } = 8;

    /// <summary>
    /// Returns the parse value
    /// </summary>
    public MessageAcknowledgment Value { get; }

    /// <summary>
    /// Message's status code
    /// </summary>
    public HL7IdType AcknowledgmentCode { get; } = new(1, HL7TypeOpt.Required, false, false, new Range(2, 3));

    /// <summary>
    /// Message control id
    /// </summary>
    public HL7StType MessageControlId { get; } = new(2, HL7TypeOpt.Required, false, false, new Range(1, 200), new(199, false));

    /// <summary>
    /// Text message
    /// </summary>
    [Obsolete("Withdrawn as of v 2.7")]
    public HL7UnkType TextMessage { get; } = new(3, HL7TypeOpt.Withdrawn, false, false);
    /// <summary>
    /// Expected sequence number.
    /// </summary>
    public HL7NmType ExpectedSequenceNumber { get; } = new(4, HL7TypeOpt.Optional, false, false);

    /// <summary>
    /// Delayed acknowledgement type
    /// </summary>
    [Obsolete("Withdrawn as of v 2.5")]
    public HL7UnkType DelayedAcknowledgmentType { get; } = new(5, HL7TypeOpt.Withdrawn, false, false);

    /// <summary>
    /// Error condition
    /// </summary>
    [Obsolete("Withdrawn as of v 2.7")]
    public HL7UnkType ErrorCondition { get; } = new(6, HL7TypeOpt.Withdrawn, false, false);

    /// <summary>
    /// Number of messages in queue
    /// </summary>
    public HL7NmType MessageWaitingNumber { get; } = new(7, HL7TypeOpt.Optional, false, false);

    /// <summary>
    /// Message waiting priority
    /// </summary>
    public HL7IdType MessageWaitingPriority { get; } = new(8, HL7TypeOpt.Optional, false, false, new Range(1, 2));

    /// <summary>
    /// With a null value the constructor returns early, leaving Value null and all fields empty.
    /// </summary>
    public HL7MsaSegment(MessageAcknowledgment value)
    {
        if (value == null)
        {
            return;
        }

        Value = value;

        // The model's code is mapped through MessageStatusCodes; an unknown key leaves code null,
        // which is still passed on to the field.
        HL7Dictionaries.MessageStatusCodes.TryGetValue(value.AcknowledgmentCode, out var code);

        AcknowledgmentCode.SetValue(code!);
        MessageControlId.SetValue(value.MessageControlId);
        TextMessage.SetValue(value.TextMessage);
        // The counts are cast to nullable decimal because numeric fields take decimals; a null
        // count stays null.
        ExpectedSequenceNumber.SetValue((decimal?)value.ExpectedSequenceNumber);
        DelayedAcknowledgmentType.SetValue(value.DelayedAcknowledgmentType);
        ErrorCondition.SetValue(value.ErrorCondition);
        MessageWaitingNumber.SetValue((decimal?)value.MessageWaitingNumber);
        MessageWaitingPriority.SetValue(value.MessageWaitingPriority);
    }

    /// <summary>
    /// Parse fills every field property before any of them is read below.
    /// </summary>
    public HL7MsaSegment(in ReadOnlySpan<byte> ack)
    {
        this.Parse(ack);

        // Reverse lookup by value; if no entry matches, FirstOrDefault returns a default pair, so
        // the key is the default of the key type.
        var acknowledgmentCode = HL7Dictionaries.MessageStatusCodes.FirstOrDefault(x => x.Value == AcknowledgmentCode)
            .Key;

        // A missing control id becomes "1" so the model always gets a non-null id; the withdrawn
        // fields are still copied so they round-trip.
        Value = new MessageAcknowledgment(acknowledgmentCode,
            MessageControlId.Value ?? "1")
        {
            TextMessage = TextMessage,
            ExpectedSequenceNumber = ExpectedSequenceNumber,
            DelayedAcknowledgmentType = DelayedAcknowledgmentType,
            ErrorCondition = ErrorCondition,
            MessageWaitingNumber = MessageWaitingNumber,
            MessageWaitingPriority = MessageWaitingPriority!
        };
    }
}
