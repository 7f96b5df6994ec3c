/*
 * Wraps a telephone number as one optional string of digits, held as text.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class StringOfTelephoneNumberDigits
    {
    public string? Value { get; init; }
}
