/*
 * Pairs a possibly null operator list with a caller-set flag saying whether to send it.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class UpdateOperators {
    public List<Operator>? Operators { get; }
    public bool NeedUpdate { get; }

    public UpdateOperators(List<Operator>? operators, bool needUpdate) {
        Operators = operators;
        NeedUpdate = needUpdate;
    }
}
