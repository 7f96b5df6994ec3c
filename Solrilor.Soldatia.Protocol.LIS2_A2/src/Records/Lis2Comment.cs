using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records;

public class Lis2Comment : Lis2Record
{
    public Lis2Comment(in ReadOnlySpan<byte> frame)
    {
        string[] values = new string[6];
        // The slice drops two leading and five trailing framing bytes before splitting on '|'.
        var frameValues = frame[2..^5];
        FrameParsing.GetDelimitedValues(ref frameValues, (byte)'|', values);

        // The comment text is field index 3; the array size of 6 sets how many fields are kept.
        Text = values[3];
    }
    
    public string Text { get; }
}
