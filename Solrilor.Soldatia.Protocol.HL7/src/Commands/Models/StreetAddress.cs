/*
 * Splits a street address into an optional free-text address line, street name and dwelling
 * number.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class StreetAddress
{
    public string? StreetOrMailingAddress { get; init; }
    public string? StreetName { get; init; }
    public string? DwellingNumber { get; init; }
}
