/*
 * An EventAction that describes one control material: its name, lot and expiration date, plus up
 * to three optional per-level value sets. The date is a NodaTime LocalDate, so it carries no time
 * of day or zone.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;

public class PoctSightQC : EventAction
{
    public string? Name { get; init; }
    public string? LotNumber { get; init; }
    public LocalDate ExpirationDate { get; init; }
    public PoctSightQCLevel? LowLevel { get; init; }
    public PoctSightQCLevel? NormalLevel { get; init; }
    public PoctSightQCLevel? HighLevel { get; init; }
}
