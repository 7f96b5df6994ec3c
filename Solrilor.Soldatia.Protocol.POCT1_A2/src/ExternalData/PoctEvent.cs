/*
 * Describes a device event: description, severity text and an optional timestamp.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctEvent
{
    public string Description { get; init; }
    public string Severity { get; init; }
    public ZonedDateTime? DateTime { get; init; }
}
