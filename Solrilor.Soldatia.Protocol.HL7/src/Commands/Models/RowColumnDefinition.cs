/*
 * Describes one column by segment field name, data type and an optional decimal maximum width.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class RowColumnDefinition
{
    public string? SegmentFieldName { get; init; }
    public string? DataType { get; init; }
    public decimal? MaxColumnWidth { get; init; }

}
