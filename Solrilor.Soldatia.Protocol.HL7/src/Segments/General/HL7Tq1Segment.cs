/*
 * Maps one TQ1 segment both ways between a TimingQuantity model and fourteen typed field objects.
 * The model constructor pushes each model property into its matching field with SetValue. The
 * byte-span constructor runs the inherited Parse over the fields, then builds a new TimingQuantity
 * from them. In either case Value refers to the model the fields were filled from or built into,
 * except when the model constructor is given null.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;
internal sealed class HL7Tq1Segment : HL7Segment
{
    /// <summary>
    /// Stays null when the model constructor receives null; otherwise it holds the model passed in
    /// or the one built from the parsed fields.
    /// </summary>
    public TimingQuantity Value { get; }
    public override string FrameShortName => "TQ1";
    /// <summary>
    /// Matches the highest position number given to the field objects below, which is 14 for
    /// TotalOccurrences.
    /// </summary>
    public override int MaxSequence => 14;

    /// <summary>
    /// The first constructor argument is the field's position in the segment, running from 1 to 14
    /// in declaration order.
    /// </summary>
    public HL7SiType SetIdTq1 { get; } = new HL7SiType(1, HL7TypeOpt.Optional, false, false, 1..5);
    public HL7CqType Quantity { get; } = new HL7CqType(2, HL7TypeOpt.Optional, false, false);
    public HL7RptType RepeatPattern { get; } = new HL7RptType(3, HL7TypeOpt.Optional, false, false);
    public HL7TmType ExplicitTime { get; } = new HL7TmType(4, HL7TypeOpt.Optional, false, false);
    public HL7CqType RelativeTimeAndUnits { get; } = new HL7CqType(5, HL7TypeOpt.Optional, false, false);
    public HL7CqType ServiceDuration { get; } = new HL7CqType(6, HL7TypeOpt.Optional, false, false);
    public HL7DtmType StartDateTime { get; } = new HL7DtmType(7, HL7TypeOpt.Optional, false, false);
    public HL7DtmType EndDateTime { get; } = new HL7DtmType(8, HL7TypeOpt.Optional, false, false);
    public HL7CweType Priority { get; } = new HL7CweType(9, HL7TypeOpt.Optional, false, false);
    public HL7TxType ConditionText { get; } = new HL7TxType(10, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(250));
    public HL7TxType TextInstruction { get; } = new HL7TxType(11, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(250));
    /// <summary>
    /// Conjunction is the only field here marked Conditional; all the others are Optional.
    /// </summary>
    public HL7IdType Conjunction { get; } = new HL7IdType(12, HL7TypeOpt.Conditional, false, false, 1..2);
    public HL7CqType OccurrenceDuration { get; } = new HL7CqType(13, HL7TypeOpt.Optional, false, false);
    public HL7NmType TotalOccurrences { get; } = new HL7NmType(14, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(10));
    public HL7Tq1Segment(TimingQuantity value)
    {
        // A null model returns early with no exception, leaving every field object as initialised
        // above and Value null.
        if (value == null) return;
        Value = value;
        SetIdTq1.SetValue(value.SetIdTq1);
        Quantity.SetValue(value.Quantity);
        RepeatPattern.SetValue(value.RepeatPattern);
        ExplicitTime.SetValue(value.ExplicitTime);
        RelativeTimeAndUnits.SetValue(value.RelativeTimeAndUnits);
        ServiceDuration.SetValue(value.ServiceDuration);
        StartDateTime.SetValue(value.StartDateTime);
        EndDateTime.SetValue(value.EndDateTime);
        Priority.SetValue(value.Priority);
        ConditionText.SetValue(value.ConditionText);
        TextInstruction.SetValue(value.TextInstruction);
        Conjunction.SetValue(value.Conjunction);
        OccurrenceDuration.SetValue(value.OccurrenceDuration);
        TotalOccurrences.SetValue(value.TotalOccurrences);


	}
    public HL7Tq1Segment(in ReadOnlySpan<byte> message)
    {
		// Must run before the initializer below, which reads the field objects and would otherwise
		// get them unfilled.
		Parse(message);
		// ConditionText and TextInstruction are passed as their Value, while the other twelve
		// properties receive the field objects themselves.
		Value = new TimingQuantity()
		{
			SetIdTq1 = SetIdTq1,
			Quantity = Quantity,
			RepeatPattern = RepeatPattern,
			ExplicitTime = ExplicitTime,
			RelativeTimeAndUnits = RelativeTimeAndUnits,
			ServiceDuration = ServiceDuration,
			StartDateTime = StartDateTime,
			EndDateTime = EndDateTime,
			Priority = Priority,
			ConditionText = ConditionText.Value,
			TextInstruction = TextInstruction.Value,
			Conjunction = Conjunction,
			OccurrenceDuration = OccurrenceDuration,
			TotalOccurrences = TotalOccurrences
		};
	}
}
