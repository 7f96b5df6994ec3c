/*
 * Reagent name, lot and optional zoned expiration time, each nullable.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctReagent
{
    public string? Name { get; init; }
    public string? LotNumber { get; init; }
    public ZonedDateTime? ExpirationDate { get; init; }
}
