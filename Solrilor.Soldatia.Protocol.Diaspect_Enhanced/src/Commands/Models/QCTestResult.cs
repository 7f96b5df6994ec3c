using NodaTime;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;

/// <summary>
/// QC result forwarded through SaveQC; values stay as the device strings, one per unit.
/// </summary>
public class QCTestResult
{
    public string HemoglobinMMol { get; }
    public string HemoglobinGdl { get; }
    public string HemoglobinGl { get; }
    public ZonedDateTime? DateTime { get; }
    public bool QCPassed { get; }

    /// <summary>
    /// Live results take their timestamp from the host clock given by the caller.
    /// </summary>
    internal QCTestResult(CurrentDataResponse response, ZonedDateTime dateTime)
    {
        HemoglobinMMol = response.ValueMmol;
        HemoglobinGdl = response.ValueGdl;
        HemoglobinGl = response.ValueGl;
        QCPassed = response.QCStatus;
        DateTime = dateTime;
    }

    internal QCTestResult(MemoryDataResponse response, DateTimeZone zone)
    {
        HemoglobinMMol = response.ValueMmol;
        HemoglobinGdl = response.ValueGdl;
        HemoglobinGl = response.ValueGl;
        QCPassed = response.QCStatus;
        // InZoneLeniently maps a local time repeated by a daylight-saving change to its earlier
        // instant, and shifts a skipped local time forward by the gap.
        DateTime = response.Time.InZoneLeniently(zone);
    }
}
