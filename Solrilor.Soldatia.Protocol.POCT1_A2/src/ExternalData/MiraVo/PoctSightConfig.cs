/*
 * An EventAction that carries three optional string settings, each fixed at initialization and
 * left null when not supplied.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;

public class PoctSightConfig : EventAction
{
    public string? LogoutMin { get; init; }
    public string? Language { get; init; }
    public string? Units { get; init; }
}
