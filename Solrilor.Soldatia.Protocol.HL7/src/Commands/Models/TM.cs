namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// Time of day. Only the hour is required; minutes, seconds, milliseconds and offset stay null when
/// not sent.
/// </summary>
public class TM
{
    public int Hour { get; }
    public int? Minutes { get; init; }
    public int? Seconds { get; init; }
    /// <summary>
    /// The fraction of a second in ten-thousandths, the four digits HL7 allows: ".05" is 500.
    /// </summary>
    public int? Milliseconds { get; init; }
    public int? Timezone { get; init; }

    public TM(int hour)
    {
        Hour = hour;
    }
}
