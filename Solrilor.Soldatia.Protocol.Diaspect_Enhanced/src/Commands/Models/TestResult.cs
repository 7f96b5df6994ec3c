/*
 * Builds a test result from either a live or a stored device response, copying the three
 * hemoglobin strings unchanged. The live form takes its timestamp from the caller. The stored form
 * derives it from the response time in a given zone.
 */
using NodaTime;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;

public class TestResult
{
    public string HemoglobinMMol { get; }
    public string HemoglobinGdl { get; }
    public string HemoglobinGl { get; }
    public ZonedDateTime? DateTime { get; }

    internal TestResult(CurrentDataResponse response, ZonedDateTime dateTime)
    {
        HemoglobinMMol = response.ValueMmol;
        HemoglobinGdl = response.ValueGdl;
        HemoglobinGl = response.ValueGl;
        DateTime = dateTime;
    }

    internal TestResult(MemoryDataResponse response, DateTimeZone zone)
    {
        HemoglobinMMol = response.ValueMmol;
        HemoglobinGdl = response.ValueGdl;
        HemoglobinGl = response.ValueGl;
        // Stored results carry device local time; a gap or overlap in the zone is resolved leniently.
        DateTime = response.Time.InZoneLeniently(zone);
    }
}
