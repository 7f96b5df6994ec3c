/*
 * Pairs an optional Money amount with an optional charge code; either may be null.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class MoneyAndChargeCode
{
    public Money MonetaryAmount { get; init; }
    public CodedWithExceptions ChargeCode { get; init; }
}
