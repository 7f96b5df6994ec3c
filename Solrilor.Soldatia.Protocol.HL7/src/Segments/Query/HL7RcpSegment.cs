/*
 * Converts the RCP response-control segment between its seven typed fields (sequences 1 to 7) and
 * a ResponseControlParameter model. The span constructor parses the fields and then fills the
 * model from them. The model constructor copies each model property into its field with SetValue,
 * leaving framing to the inherited GetStringFrame.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Query;

internal sealed class HL7RcpSegment : HL7Segment
{
    public HL7RcpSegment(in ReadOnlySpan<byte> message)
    {
        // Parse has to precede the object initializer below, which reads the field objects it
        // fills.
        this.Parse(message);
        this.Value = new ResponseControlParameter()
        {
            QueryPriority = this.QueryPriority,
            QuantityLimitedRequest = this.QuantityLimitedRequest,
            ResponseModality = this.ResponseModality,
            ExecutionAndDeliveryTime = this.ExecutionAndDeliveryTime,
            ModifyIndicator = this.ModifyIndicator,
            SortByField = this.SortByField,
            SegmentGroupInclusion = this.SegmentGroupInclusion
        };
    }

    public HL7RcpSegment(ResponseControlParameter value)
    {
        // A null value throws at the first property read below, unlike the QRD model constructor,
        // which returns early.
        this.Value = value;
        QueryPriority.SetValue(value.QueryPriority);
        QuantityLimitedRequest.SetValue(value.QuantityLimitedRequest);
        ResponseModality.SetValue(value.ResponseModality);
        ExecutionAndDeliveryTime.SetValue(value.ExecutionAndDeliveryTime);
        ModifyIndicator.SetValue(value.ModifyIndicator);
        SortByField.SetValue(value.SortByField);
        SegmentGroupInclusion.SetValue(value.SegmentGroupInclusion);
    }

    public override string FrameShortName => "RCP";

    public override int MaxSequence => 7;

    /// <summary>
    /// <see cref="ResponseControlParameter"/>
    /// </summary>
    public ResponseControlParameter? Value { get; }
    /// <summary>
    /// Only QueryPriority, ModifyIndicator and SegmentGroupInclusion pass a range argument.
    /// ExecutionAndDeliveryTime is the one conditional field.
    /// </summary>
    public HL7IdType QueryPriority { get; } = new(1, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7CqType QuantityLimitedRequest { get; } = new(2, HL7TypeOpt.Optional, false, false);
    public HL7CneType ResponseModality { get; } = new(3, HL7TypeOpt.Optional, false, false);
    public HL7DtmType ExecutionAndDeliveryTime { get; } = new (4, HL7TypeOpt.Conditional, false, false);
    public HL7IdType ModifyIndicator { get; } = new (5, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7SrtType SortByField { get; } = new (6, HL7TypeOpt.Optional, false, true);
    public HL7IdType SegmentGroupInclusion { get; } = new (7, HL7TypeOpt.Optional, false, true, 1..257);

    

}
