/*
 * Reads and writes the QPD query-parameter segment, keeping the typed fields and a
 * QueryParameterDefinition in step. Parsing fills fields 1 and 2 with Parse, reads field 3
 * separately as user parameters, and combines all three into the definition. Building from a
 * definition copies it into the typed fields, which the base frame writes before field 3 is
 * appended.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Query;

internal sealed class HL7QpdSegment : HL7Segment
{
    public HL7QpdSegment(in ReadOnlySpan<byte> segment)
    {
        this.Parse(segment);
        // Field 3 is read from the raw segment by position. When it yields null, the definition
        // gets null user parameters.
        this.UserParameters = HL7Parameters.GetParametersAt(segment, 3);
        this.QueryParameterDefinition = new QueryParameterDefinition(
            this.MessageQueryName.Value ?? new CodedWithExceptions(),
            this.QueryTag.Value,
            this.UserParameters?.Parameters
        );
    }

   
    public HL7QpdSegment(QueryParameterDefinition query)
    {
        this.QueryParameterDefinition = query;
        this.MessageQueryName.SetValue(query.QueryName);
        this.QueryTag.SetValue(query.QueryTag);
        // Without user parameters the property stays null, and the interpolation in GetStringFrame
        // writes it as nothing.
        if (query.UserParameters == null) 
            return;
        this.UserParameters = new(query.UserParameters);
    }

    public override string FrameShortName => "QPD";

    public override int MaxSequence => 3;

    public HL7CweType MessageQueryName { get; } = new(1, HL7TypeOpt.Required, false, false);
    public HL7StType QueryTag { get; } = new(2, HL7TypeOpt.Conditional, false, false);
    public HL7Parameters? UserParameters { get; }

    public QueryParameterDefinition QueryParameterDefinition { get; }
    public override string GetStringFrame()
    {
        // Field 3 is appended by hand after the base frame's fields (which end with a separator)
        // and before its closing CR, since UserParameters is not one of the typed fields.
        return $"{base.GetStringFrame().TrimEnd('\r')}{this.UserParameters}\r";
    }

    
}
