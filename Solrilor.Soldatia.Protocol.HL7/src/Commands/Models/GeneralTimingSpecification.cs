/*
 * Keeps a timing specification as one unparsed string in Value.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class GeneralTimingSpecification
{
    public string Value { get; init; }
}
