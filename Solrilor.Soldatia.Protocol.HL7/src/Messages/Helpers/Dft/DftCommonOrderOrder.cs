using System.Text;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;

/// <summary>
/// One OBR order detail with the NTE notes that follow it.
/// </summary>
internal class DftCommonOrderOrder
{
    public HL7ObrSegment OrderDetail { get; }

    public List<HL7NteSegment>? NotesAndCommentsForOrder { get; init; }

    public DftCommonOrderOrder(HL7ObrSegment orderDetail)
    {
        OrderDetail = orderDetail;
    }

    /// <summary>
    /// Any segment other than OBR or NTE is ignored. With several OBR segments, the last one wins.
    /// </summary>
    public DftCommonOrderOrder(List<byte[]> segments)
    {
        foreach (var segment in segments)
        {
            var baseSegment = HL7Segment.Create(segment);
            switch (baseSegment)
            {
                case HL7ObrSegment obrSegment:
                    OrderDetail = obrSegment;
                    break;
                case HL7NteSegment nteSegment:
                    (NotesAndCommentsForOrder ??= new List<HL7NteSegment>()).Add(nteSegment);
                    break;
            }
        }
        
        // Throws when the list holds no OBR segment.
        if (OrderDetail == null)
            ThrowHelper.ThrowArgumentException("OrderDetail cannot be null");
    }

    /// <summary>
    /// Writes the OBR first, followed by its notes in the order they were read.
    /// </summary>
    public string GetStringFrames()
    {
        StringBuilder sb = new();
        sb.Append(OrderDetail.GetStringFrame());
        NotesAndCommentsForOrder?.ForEach(n => sb.Append(n.GetStringFrame()));

        return sb.ToString();
    }
}
