/*
 * Wraps one required system date-time, set by the constructor and read-only afterwards.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class SystemClock
{
    public DTM SystemDateTime { get; }

    public SystemClock(DTM systemDateTime)
    {
        SystemDateTime = systemDateTime;
    }
}
