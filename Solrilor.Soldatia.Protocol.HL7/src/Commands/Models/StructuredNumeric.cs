/*
 * Holds a comparator, two decimal values and a separator or suffix, e.g. 1, "-", 5 for a range.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class StructuredNumeric
{
    public string? Comparator { get; init; }
    public decimal? Num1 { get; init; }
    public string? SeparatorSuffix { get; init; }
    public decimal? Num2 { get; init; }
}
