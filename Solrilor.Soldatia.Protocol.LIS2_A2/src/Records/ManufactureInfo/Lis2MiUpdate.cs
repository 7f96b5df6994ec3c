/*
 * Parses an update record from a six-slot '|' split, keeping field 3 as the topic code and field 4
 * as the action code.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;

public class Lis2MiUpdate : Lis2Record
{
    public Lis2MiUpdate(in ReadOnlySpan<byte> frame)
    {
        var component = new string[6];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);

        TopicCode = component[3];
        ActionCode = component[4];
    }

    public string TopicCode { get; }
    public string ActionCode { get; }
}
