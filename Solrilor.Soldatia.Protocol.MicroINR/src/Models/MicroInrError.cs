/*
 * Immutable record of a device error code and its zoned date and time, both shown by ToString.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;

public class MicroInrError
{
    public MicroInrError(string code, ZonedDateTime dateTime)
    {
        Code = code;
        DateTime = dateTime;
    }

    public string Code { get; }
    public ZonedDateTime DateTime { get; }

    public override string ToString()
    {
        return $"Code: {Code}. Date time: {DateTime}";
    }
}
