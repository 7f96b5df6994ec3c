/*
 * Holds one operator's optional id, name parts and access control, each settable only at
 * initialization.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctOperator
{
    public string? Id { get; init; }
    public string? Name { get; init; }
    public string? FirstName { get; init; }
    public string? MiddleName { get; init; }
    public string? LastName { get; init; }
    public PoctAccessControl? AccessControl { get; init; }
}
