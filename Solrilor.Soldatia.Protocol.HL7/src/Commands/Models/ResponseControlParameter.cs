/*
 * Collects optional response-control settings, all init-only and null by default. Sorting is a
 * nested SortOrder object, while query priority stays a plain string here.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class ResponseControlParameter
{
    public string? QueryPriority { get; init; }
    public CompositeQuantityWithUnits? QuantityLimitedRequest { get; init; }
    public CodedWithNoExceptions? ResponseModality { get; init; }
    public DTM? ExecutionAndDeliveryTime { get; init; }
    public string? ModifyIndicator { get; init; }
    public SortOrder? SortByField { get; init; }
    public string? SegmentGroupInclusion { get; init; }
}
