/*
 * Specimen identifier, zoned collection time, source and type, each optional.
 */
using NodaTime;


namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctSpecimen
{
    public string? Id { get; init; }
    public ZonedDateTime? DateTime { get; init; }
    public string? Source { get; init; }
    public string? Type { get; init; }
}
