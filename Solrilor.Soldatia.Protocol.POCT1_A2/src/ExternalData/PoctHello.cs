/*
 * Wraps a single PoctDevice description and carries nothing else.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctHello
{
    public PoctDevice Device { get; init; }
}
