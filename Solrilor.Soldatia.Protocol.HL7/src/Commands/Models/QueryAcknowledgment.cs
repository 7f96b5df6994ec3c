/*
 * Carries a query tag, response status and query name with three nullable hit counts; null means a
 * count was not given, which is distinct from zero.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class QueryAcknowledgment
{
    public string? QueryTag { get; init; }
    public string? QueryResponseStatus { get; init; }
    public CodedWithExceptions? MessageQueryName { get; init; }
    public int? HitCountTotal { get; init; }
    public int? ThisPayload { get; init; }
    public int? HitsRemaining { get; init; }
}
