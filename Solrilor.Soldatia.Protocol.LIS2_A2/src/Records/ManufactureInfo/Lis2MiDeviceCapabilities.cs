/*
 * Parses a capabilities record by stripping framing bytes, splitting on '|' into six slots, and
 * keeping field 2 as sequence number and field 3 as supported topics.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;

public class Lis2MiDeviceCapabilities : Lis2Record
{
    public Lis2MiDeviceCapabilities(in ReadOnlySpan<byte> frame)
    {
        var component = new string[6];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);

        SequenceNumber = component[2];
        SupportedTopics = component[3];

    }

    public string SequenceNumber { get; }
    public string SupportedTopics { get; }


}
