using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: <c>Message Type (MSG)</c></p>
/// <p>Components: <see cref="HL7IdType"/> <see cref="HL7IdType"/> <see cref="HL7IdType"/></p>
/// <p>Nested as component of <see cref="Segments.HL7MshSegment"/></p>
/// <p>Identifies the type of message.</p>
/// </summary>
public class HL7MsgType : HL7Type, IHL7TypeValue<MessageType>
{
    public override string Name => "MSG";

    /// <summary>
    /// MSG has three components: message code, trigger event and message structure.
    /// </summary>
    public override int MaxSequence => 3;

    public override bool HasValue => Value is not null;

    public MessageType? Value { get; set; }

    public static implicit operator MessageType?(HL7MsgType t) => t.Value;

    /// <summary>
    /// <para><c>Length: 3..4</c></para>
    ///<para><c>Usage: R</c></para>
    /// </summary>
    public HL7IdType MessageCode { get; } = new HL7IdType(1, HL7TypeOpt.Required, true, false, 3..4);

    /// <summary>
    /// <para><c>Length: 3..4</c></para>
    ///<para><c>Usage: R</c></para>
    /// </summary>
    public HL7IdType TriggerEvent { get; } = new HL7IdType(2, HL7TypeOpt.Required, true, false, 3..4);

    /// <summary>
    /// <para><c>Length: 3..8</c></para>
    /// <para><c>Usage: R</c></para>
    /// </summary>
    public HL7IdType MessageStructure { get; } = new HL7IdType(3, HL7TypeOpt.Required, true, false, 3..8);

    /// <summary>
    /// Creates a new instance with the specified parameters.
    /// </summary>
    /// <param name="sequence">The sequence of this data type in its owning segment.</param>
    /// <param name="opt"><c>true</c> if if the item is optional, otherwise <c>false</c>.</param>
    /// <param name="isNested">Whether this item is nested inside another data type.</param>
    /// <param name="repeatable">Whether this item is repeatable.</param>
    /// <param name="len">The minimum and maximum length allowed for this item.</param>
    /// <param name="cLen">Conditional length data.</param>
    /// <param name="validator">The validator for this item.</param>
    public HL7MsgType(int sequence, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7DefaultValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator)
    {
    }

    /// <summary>
    /// Sets the particular value for <see cref="Value"/>.
    /// </summary>
    /// <param name="value">The new value.</param>
    public void SetValue(MessageType? value)
    {
        // A null argument is ignored, which leaves the previous message type in place.
        if (value is null)
            return;

        Value = value;
        // The enum values are written with ToString, so the text form is the enum member name,
        // matched by Enum.Parse on the way back.
        MessageCode.SetValue(value.MessageCode.ToString());
        TriggerEvent.SetValue(value.TriggerEvent.ToString());
        MessageStructure.SetValue(value.MessageStructure.ToString());
    }

    /// <summary>
    /// Updates <see cref="Value"/> with the descendent(s) information.
    /// </summary>
    protected override void UpdateValue()
    {
        // A missing message code throws, while a missing trigger event or structure becomes
        // Unknown. An unrecognised name makes Enum.Parse throw, since no TryParse is used.
        this.Value = new MessageType(
            string.IsNullOrEmpty(MessageCode.Value) ?
            ThrowHelper.ThrowArgumentNullException<Constants.MessageType>("MessageCode") :
            Enum.Parse<Constants.MessageType>(MessageCode.Value),
            string.IsNullOrEmpty(TriggerEvent.Value) ? Constants.EventType.Unknown : Enum.Parse<Constants.EventType>(TriggerEvent.Value),
            string.IsNullOrEmpty(MessageStructure.Value) ? Constants.MessageStructure.Unknown : Enum.Parse<Constants.MessageStructure>(MessageStructure.Value));

    }
}
