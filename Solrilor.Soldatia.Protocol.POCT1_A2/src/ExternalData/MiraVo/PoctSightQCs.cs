/*
 * An EventAction that wraps an optional list of control material entries.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;

public class PoctSightQCs : EventAction
{
    public List<PoctSightQC>? QCs { get; init; }
}
