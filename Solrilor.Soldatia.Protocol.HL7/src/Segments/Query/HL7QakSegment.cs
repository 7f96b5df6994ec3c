/*
 * Reads and writes the QAK query-acknowledgement segment. Parsing keeps field 1 as Tag and maps
 * the code in field 2 back to a QueryStatus through HL7Dictionaries.QueryStatusCodes;
 * GetStringFrame maps it forward again.
 */
using Solrilor.Soldatia.Protocol.HL7.Constants;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Query;

internal class HL7QakSegment : HL7Segment
{
    public HL7QakSegment(in ReadOnlySpan<byte> queryAck)
    {
        var properties = GetProperties<HL7QakSegment>(this, queryAck);
        this.Tag = properties[1];
        // This is a reverse lookup by code. A code with no match yields default(QueryStatus).
        this.Status = HL7Dictionaries.QueryStatusCodes.Where(x => x.Value == properties[2]).FirstOrDefault().Key;
    }


    public HL7QakSegment(string tag, QueryStatus status)
    {
        this.Tag = tag;
        this.Status = status;
    }

    public override string FrameShortName => "QAK";

    public override int MaxSequence => 6;

    public override string GetStringFrame()
    {
        HL7Dictionaries.QueryStatusCodes.TryGetValue(this.Status, out string? statusName);
        return $"QAK|{this.Tag}|{statusName}|\r";
    }

    public string Tag { get;  }

    public QueryStatus Status { get;  }
}
