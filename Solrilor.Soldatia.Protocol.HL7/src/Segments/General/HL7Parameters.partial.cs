/*
 * Holds segment values split on '|', and reads them out of raw bytes after skipping a given number
 * of leading pipes.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;

internal  class HL7Parameters
{
    public string[] Parameters { get; }

    public HL7Parameters(params string[] parameters)
    {
        Parameters = parameters;
    }

    public override string ToString()
    {
        return string.Join('|', Parameters);
    }


    /// <summary>
    /// Example: "A|B|C" with startIndex 1 is cut to "B|C", which counts 2 values and fills a
    /// two-element array.
    /// </summary>
    public static HL7Parameters GetParametersAt(in ReadOnlySpan<byte> data, int startIndex)
    {
        ReadOnlySpan<byte> span = data;
        for (int i = 0; i < startIndex; i++)
        {
            // If no pipe is left, IndexOf returns -1 and Slice(0) leaves the span unchanged.
            var index = span.IndexOf((byte)'|');
            span = span.Slice(index + 1);
        }
        // One value more than the pipes counted in the remaining span.
        var count = 1;
        for (int i = 0; i <= span.Length - 1; i++)
        {
            if (span[i] == (byte)'|') count++;
        }
        string[] array = new string[count];
        span.GetDelimitedValues((byte)'|', array);
        return new  HL7Parameters( array);
    }
}
