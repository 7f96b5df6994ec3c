using Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models.Constants;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models;

/// <summary>
/// One sample measured on up to two channels; a channel that gave no result is null.
/// </summary>
public class BiosenCLineResult
{
    /// <summary>
    /// The constructor checks nothing. Either channel result, or both, may be null, and
    /// SampleAssignment may be null while SampleNumber is required. TestDateTime carries its zone
    /// with it, and the host's LoadTimeZone callback supplies the zone in which device times are
    /// read. Each instance is handed to the host's SaveResult or SaveQCResult callback together
    /// with the device id.
    /// </summary>
    public BiosenCLineResult(ZonedDateTime testDateTime, string? sampleAssignment, string sampleNumber, TestType type,
        BiosenCLineChannelResult? firstChannelResult, BiosenCLineChannelResult? secondChannelResult)
    {
        TestDateTime = testDateTime;
        SampleAssignment = sampleAssignment;
        SampleNumber = sampleNumber;
        Type = type;
        FirstChannelResult = firstChannelResult;
        SecondChannelResult = secondChannelResult;
    }

    public ZonedDateTime TestDateTime { get; }
    public string? SampleAssignment { get; }
    public string SampleNumber { get; }
    public TestType Type { get; }
    public BiosenCLineChannelResult? FirstChannelResult { get; }
    public BiosenCLineChannelResult? SecondChannelResult { get; }
}
