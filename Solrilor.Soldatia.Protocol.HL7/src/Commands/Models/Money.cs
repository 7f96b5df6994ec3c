/*
 * Amount with denomination, both optional; a null Quantity means no amount was given.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class Money
{
    public decimal? Quantity { get; init; }
    public string Denomination { get; init; }
}
