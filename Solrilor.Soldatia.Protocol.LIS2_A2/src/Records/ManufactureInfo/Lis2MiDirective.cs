/*
 * Parses a directive record from a six-slot '|' split, reading the sequence number from field 0
 * and the command code from field 1.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;

public class Lis2MiDirective : Lis2Record
{
    public Lis2MiDirective(in ReadOnlySpan<byte> frame)
    {
        var component = new string[6];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);

        SequenceNumber = component[0];
        CommandCode = component[1];
    }

    public string SequenceNumber { get; }
    public string CommandCode { get; }


}
