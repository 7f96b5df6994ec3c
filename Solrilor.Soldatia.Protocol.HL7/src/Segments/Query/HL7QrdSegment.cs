/*
 * Converts the QRD query-definition segment between its twelve typed fields and a QueryDefinition
 * model. The span constructor runs Parse to fill the fields, then builds the model, putting new
 * empty objects or an empty string in place of absent values. The model constructor copies each
 * model property into the matching field for the inherited GetStringFrame. Sequence numbers run 1
 * to 12, matching MaxSequence.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.Tables;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Query;

internal sealed class HL7QrdSegment : HL7Segment
{
    public HL7QrdSegment(in ReadOnlySpan<byte> segment)
    {
        // The field objects exist from their initializers, and the model below reads their Values,
        // so parsing has to come first.
        this.Parse(segment);
        // Format code and priority are always passed through Parse, even when the field is empty.
        // Deferred response type and results level stay null when absent instead of being parsed,
        // and WhatDataCodeValueQual is passed through as is.
        this.Value = new QueryDefinition(
            queryDateTime: this.QueryDateTime.Value ?? new(),
            queryFormatCode: QueryResponseFormatCode.Parse(this.QueryFormatCode.Value),
            queryPriority: Tables.QueryPriority.Parse(this.QueryPriority.Value),
            queryID: this.QueryId.Value != null ? this.QueryId.Value : string.Empty,
            quantityLimitedRequest: this.QuantityLimitedRequest.Value ?? new(),
            whoSubjectFilter: this.WhoSubjectFilter.Value ?? new(),
            whatSubjectFilter: this.WhatSubjectFilter.Value ?? new(),
            whatDepartmentDataCode: this.WhatDepartmentDataCode.Value ?? new(),
            deferredResponseDateTime: this.DeferredResponseDateTime.Value ?? new(),
            whatDataCodeValueQual: this.WhatDataCodeValueQual.Value,
            deferredResponseType: this.DeferredResponseType.Value != null ? Tables.DeferredResponseType.Parse(this.DeferredResponseType.Value) : null,
            queryResultsLevel: this.QueryResultsLevel.Value != null ? Tables.QueryResultsLevel.Parse(this.QueryResultsLevel.Value) : null
        );

    }

    /// <summary>
    /// Message Query Definition
    /// </summary>
    public HL7QrdSegment(QueryDefinition value)
    {
        // A null model returns early, leaving Value null and every field unset.
        if (value == null) 
            return;
        this.Value = value;
        // Each model property goes to the field whose sequence number matches its position in QRD.
        // The calls touch different fields, so their order does not matter.
        this.QueryDateTime.SetValue(value.QueryDateTime);
        this.QueryFormatCode.SetValue(value.QueryFormatCode);
        this.QueryPriority.SetValue(value.QueryPriority);
        this.QueryId.SetValue(value.QueryID);
        this.DeferredResponseType.SetValue(value.DeferredResponseType);
        this.DeferredResponseDateTime.SetValue(value.DeferredResponseDateTime);
        this.QuantityLimitedRequest.SetValue(value.QuantityLimitedRequest);
        this.WhoSubjectFilter.SetValue(value.WhoSubjectFilter);
        this.WhatSubjectFilter.SetValue(value.WhatSubjectFilter);
        this.WhatDepartmentDataCode.SetValue(value.WhatDepartmentDataCode);
        this.WhatDataCodeValueQual.SetValue(value.WhatDataCodeValueQual);
        this.QueryResultsLevel.SetValue(value.QueryResultsLevel);

    }

    public override string FrameShortName => "QRD";
    public override int MaxSequence => 12;

    /// <summary>
    /// <see cref="QueryDefinition"/>
    /// </summary>
    public QueryDefinition? Value { get; }
    /// <summary>
    /// The arguments give sequence number, optionality, two flags and a range. Sequences 8 to 11
    /// differ from the rest only in setting the second flag.
    /// </summary>
    public HL7DtmType QueryDateTime { get; } = new(1, HL7TypeOpt.Required, false, false, 1..25);
    public HL7IdType QueryFormatCode { get; } = new(2, HL7TypeOpt.Required, false, false, 1..2);
    public HL7IdType QueryPriority { get; } = new(3, HL7TypeOpt.Required, false, false, 1..2);
    public HL7StType QueryId { get; } = new(4, HL7TypeOpt.Required, false, false, 1..11);
    public HL7IdType DeferredResponseType { get; } = new(5, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7DtmType DeferredResponseDateTime { get; } = new(6, HL7TypeOpt.Optional, false, false, 1..25);
    public HL7CqType QuantityLimitedRequest { get; } = new(7, HL7TypeOpt.Required, false, false, 1..11);
    public HL7XcnType WhoSubjectFilter { get; } = new(8, HL7TypeOpt.Required, false, true, 1..251);
    public HL7CweType WhatSubjectFilter { get; } = new(9, HL7TypeOpt.Required, false, true, 1..251);
    public HL7CweType WhatDepartmentDataCode { get; } = new(10, HL7TypeOpt.Required, false, true, 1..251);
    public HL7StType WhatDataCodeValueQual { get; } = new(11, HL7TypeOpt.Optional, false, true, 1..21);
    public HL7IdType QueryResultsLevel { get; } = new(12, HL7TypeOpt.Optional, false, false, 1..2);
    

}
