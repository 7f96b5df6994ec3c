/*
 * An EventAction that carries four settings, all kept as strings, including the flag-like ones.
 * Each is null when it is not initialized.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Telrivel;

public class PoctTelrivelConfig : EventAction
{
    public string? DstEnabled { get; init; }
    public string? DateFormat { get; init; }
    public string? TimeFormat { get; init; }
    public string? RequireDblEntryManSimpleIdsEnabled { get; init; }
}
