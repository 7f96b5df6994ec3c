/*
 * Parses a query frame by dropping the two leading and five trailing framing bytes, splitting the
 * rest on '|' into 14 slots, and keeping fields 1 and 12.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records;

public class Lis2Request : Lis2Record
{
    public Lis2Request(in ReadOnlySpan<byte> frame)
    {
        var component = new string[14];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);

        SequenceNumber = component[1];
        Status = component[12];
    }

    public string SequenceNumber { get; }
    public string Status { get; }
}
