/*
 * Holds fixed device capabilities as strings and string arrays, with maximum message size kept as
 * text.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctDeviceStaticCapabilities
{
    public string ConnectionProfile { get; init; }
    public string[] TopicSupported { get; init; }
    public string[] DirectivesSuported { get; init; }
    public string MaxMessageSize { get; init; }
}
