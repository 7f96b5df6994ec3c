/*
 * Wraps the system clock segment for one NMD clock-and-statistics group, and the clock is fixed at
 * construction.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Nmd;

public class ClockAndStatsWithNotesNmd
{
    public SystemClock SystemClock { get; }

    public ClockAndStatsWithNotesNmd(SystemClock systemClock)
    {
        SystemClock = systemClock;
    }
}
