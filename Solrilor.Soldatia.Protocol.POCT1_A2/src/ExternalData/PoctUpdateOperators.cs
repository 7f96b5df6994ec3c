/*
 * Pairs one update action with the immutable list of operators it applies to.
 */
using System.Collections.Immutable;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctUpdateOperators
{
    public PoctUpdateActionCd UpdateAction { get; init; }
    public ImmutableList<PoctOperator> Operators { get; init; }
}
