/*
 * Parses a comment record by stripping framing bytes, splitting on '|' into six slots, and keeping
 * the sequence number in field 2 and text in field 5.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;

public class Lis2MiComment : Lis2Record
{
    public Lis2MiComment(in ReadOnlySpan<byte> frame)
    {
        var component = new string[6];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);

        SequenceNumber = component[2];
        Text = component[5];

    }

    public string SequenceNumber { get; }
    public string Text { get; }


}
