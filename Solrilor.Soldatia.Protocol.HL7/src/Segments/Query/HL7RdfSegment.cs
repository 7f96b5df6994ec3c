/*
 * Converts the RDF table-row-definition segment between a TableRowDefinition and two fields: a
 * column count and a repeating list of column descriptions in field 2. Parsing builds the model
 * from field 2 alone. Building from a model writes both the count and one description per column.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;
using System.Linq;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Query;

internal sealed class HL7RdfSegment : HL7Segment
{
    public HL7RdfSegment(in ReadOnlySpan<byte> segment)
    {
        this.Parse(segment);
        // With no repetitions present, the model gets an empty column list rather than null.
        if(this.NumberOfColumns.Values == null || !this.NumberOfColumns.HasValue)
        {
            this.Value = new TableRowDefinition(new());
            return;
        }
        // Repetitions whose value is null are dropped, so the list can be shorter than the
        // repetitions read.
        var columns = this.NumberOfColumns.Values
            .ConvertAll(rc => rc.Value)
            .Where(rc => rc != null)
            .Cast<RowColumnDefinition>()
            .ToList();
        this.Value = new TableRowDefinition(columns);
    }

    public HL7RdfSegment(TableRowDefinition value)
    {
        this.Value = value;
        this.NumberOfColumnsPerRow.SetValue(value.ColumnDescriptions.Count);
        var columns = value.ColumnDescriptions.ConvertAll(rc =>
        {
            // Each repetition is its own field object with sequence 2, matching the factory the
            // repeat field uses when parsing.
            var col = new HL7RcdType(2, HL7TypeOpt.Required, true, false);
            col.SetValue(rc);
            return col;
        });
        this.NumberOfColumns.SetValue(columns);
    }

    public override string FrameShortName => "RDF";

    public override int MaxSequence => 2;
    
    /// <summary>
    /// <see cref="TableRowDefinition"/>
    /// </summary>
    public TableRowDefinition? Value { get; }

    public HL7NmType NumberOfColumnsPerRow { get; } = new(1, HL7TypeOpt.Required, false, false);
    public HL7RepeatType<HL7RcdType> NumberOfColumns { get; } = new (
        () => new HL7RcdType(2,HL7TypeOpt.Required, true, false), 
        2, 
        HL7TypeOpt.Required);
}
