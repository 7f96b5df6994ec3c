/*
 * Groups an observation. Group and Sequence are decimal?, so null marks absence; the identifiers
 * are plain strings.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class ObservationGrouper
{
    public string OriginalSubIdentifier { get; init; }
    public decimal? Group { get; init; }
    public decimal? Sequence { get; init; }
    public string Identifier { get; init; }
}
