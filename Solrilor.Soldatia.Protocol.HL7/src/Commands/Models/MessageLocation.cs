namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// ERL: segment id and sequence are fixed at construction.
/// </summary>
public class MessageLocation
{
    public string SegmentId { get; }
    public string SegmentSequence { get; }
    public string FieldPosition { get; init; }
    public string FieldRepetition { get; init; }
    public string ComponentNumber { get; init; }
    public string SubComponentNumber { get; init; }

    public MessageLocation(string segmentId, string segmentSequence)
        => (SegmentId, SegmentSequence) = (segmentId, segmentSequence);
}
