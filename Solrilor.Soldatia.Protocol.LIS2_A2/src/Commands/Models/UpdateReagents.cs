/*
 * Pairs possibly null reagents, held as an IEnumerable rather than a List, with a caller-set send
 * flag.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class UpdateReagents {
    public IEnumerable<Reagent>? Reagents { get; }
    public bool NeedUpdate { get; }

    public UpdateReagents(IEnumerable<Reagent>? reagents, bool needUpdate) {
        Reagents = reagents;
        NeedUpdate = needUpdate;
    }
}
