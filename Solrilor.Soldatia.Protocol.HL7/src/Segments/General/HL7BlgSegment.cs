/*
 * Maps the HL7 BLG segment in both directions. One constructor copies a Billing model into four
 * typed field objects, and the other parses raw bytes into those fields and then builds a Billing
 * from them.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;
namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;
internal sealed class HL7BlgSegment : HL7Segment
{// BLG does not share a name with its data type
    public override string FrameShortName => "BLG";
    /// <summary>
    /// Equals the highest field position declared below, since the first constructor argument of
    /// each field is its 1-based position.
    /// </summary>
    public override int MaxSequence => 4;
    public Billing? Value { get; }
    public HL7CcdType WhenToCharge { get; } = new(1, HL7TypeOpt.Optional);
    /// <summary>
    /// ChargeType accepts two characters, given as the range 2..3, whose end is excluded.
    /// </summary>
    public HL7IdType ChargeType { get; } = new(2, HL7TypeOpt.Optional, len: 2..3);
    public HL7CxType AccountId { get; } = new(3, HL7TypeOpt.Optional);
    public HL7CweType ChargeTypeReason { get; } = new(4, HL7TypeOpt.Optional);

    public HL7BlgSegment(Billing? value)
    {
        // A null model returns before any SetValue call, so Value stays null and every field keeps
        // its initial state.
        if (value is null)
        {
            return;
        }
        Value = value;
        WhenToCharge.SetValue(value.WhenToCharge);
        ChargeType.SetValue(value.ChargeType);
        AccountId.SetValue(value.AccountId);
        ChargeTypeReason.SetValue(value.ChargeTypeReason);
    }

    public HL7BlgSegment(in ReadOnlySpan<byte> message)
    {
        // Parse fills the field objects, so it must run before the initializer below reads them
        // through their explicit conversions.
        Parse(message);
        Value = new()
        {
            WhenToCharge = (ChargeCodeAndDate)WhenToCharge,
            ChargeType = (string)ChargeType,
            AccountId = (ExtendedCompositeIdWithCheckDigit)AccountId,
            ChargeTypeReason = (CodedWithExceptions)ChargeTypeReason
        };
    }
}
