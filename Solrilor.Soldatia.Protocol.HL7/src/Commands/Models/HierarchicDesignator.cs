/*
 * HD composite of three optional strings; any of them may be null, and none is validated.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class HierarchicDesignator
{
    public string NamespaceId { get; init; }
    public string UniversalId { get; init; }
    public string UniversalIdType { get; init; }
}
