/*
 * Pairs a possibly null QC reagent list with a caller-set flag saying whether to send it.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class UpdateQCReagents {
    public List<QCReagent>? QCReagents { get; }
    public bool NeedUpdate { get; }

    public UpdateQCReagents(List<QCReagent>? qCReagents, bool needUpdate) {
        QCReagents = qCReagents;
        NeedUpdate = needUpdate;
    }
}
