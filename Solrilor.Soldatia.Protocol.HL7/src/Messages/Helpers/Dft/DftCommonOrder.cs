using System.Text;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;

/// <summary>
/// Groups the segments of one common-order block (an ORC, its TQ1s, an optional OBR group and any
/// OBX groups) and writes them back out in that fixed order.
/// </summary>
internal class DftCommonOrder
{
    public HL7OrcSegment CommonOrder { get; }

    public List<HL7Tq1Segment>? TimingQuantities { get; }

    public DftCommonOrderOrder? Order { get; private set; }

    public List<DftCommonOrderObservation>? Observations { get; private set; }

    public DftCommonOrder(HL7OrcSegment commonOrder, IEnumerable<HL7Tq1Segment>? timingQuantities = null, DftCommonOrderOrder? order = null, IEnumerable<DftCommonOrderObservation>? observations = null)
    {
        CommonOrder = commonOrder;
        TimingQuantities = timingQuantities?.ToList();
        Order = order;
        Observations = observations?.ToList();
    }
    
    public DftCommonOrder(List<byte[]> segments)
    {
        // Buffers an OBR or OBX segment with the segments that follow it, until the next OBR or
        // OBX closes the group.
        var midSegments = new List<byte[]>();
        // Unknown until the first OBR or OBX, so segments seen before either are buffered and then
        // dropped.
        var currentSegmentType = MessageType.Unknown;

        foreach (var segment in segments)
        {
            var baseSegment = HL7Segment.Create(segment);
            switch (baseSegment)
            {
                case HL7OrcSegment orcSegment:
                    CommonOrder = orcSegment;
                    break;
                case HL7Tq1Segment tq1Segment:
                    (TimingQuantities ??= new List<HL7Tq1Segment>()).Add(tq1Segment);
                    break;
                // An OBR closes the pending group. A second OBR replaces the earlier Order rather
                // than adding to it.
                case HL7ObrSegment:
                    CreateSegments(currentSegmentType, midSegments);
                    currentSegmentType = MessageType.OBR;
                    midSegments.Clear();
                    midSegments.Add(segment);
                    break;
                // Each OBX starts a new observation group. For OBR, OBX, NTE, OBX, NTE this yields
                // one order and two observations.
                case HL7ObxSegment:
                    CreateSegments(currentSegmentType, midSegments);
                    currentSegmentType = MessageType.OBX;
                    midSegments.Clear();
                    midSegments.Add(segment);
                    break;
                default:
                    midSegments.Add(segment);
                    break;
            }
        }

        // Flushes the last open group, which no later OBR or OBX ever closes.
        CreateSegments(currentSegmentType, midSegments);

        // ORC, TQ1, OBR and OBX segments are handled wherever they appear, but the ORC is the only
        // part required.
        if (CommonOrder == null)
            ThrowHelper.ThrowArgumentException("CommonOrder cannot be null");
    }

    private void CreateSegments(MessageType flag, List<byte[]> segments)
    {
        // Reached before any OBR or OBX has been seen, when there is no group to build.
        if (flag == MessageType.Unknown)
        {
            return;
        }

        switch (flag)
        {
            case MessageType.OBX:
                (Observations ??= new List<DftCommonOrderObservation>()).Add(new DftCommonOrderObservation(segments));
                break;
            case MessageType.OBR:
                Order = new DftCommonOrderOrder(segments);
                break;
        }
    }

    /// <summary>
    /// Output order is ORC, TQ1s, order, then observations, whatever the input order was.
    /// </summary>
    public string GetStringFrames()
    {
        StringBuilder sb = new();

        sb.Append(CommonOrder.GetStringFrame());
        TimingQuantities?.ForEach(t => sb.Append(t.GetStringFrame()));

        if (Order != null)
        {
            sb.Append(Order.GetStringFrames());
        }

        Observations?.ForEach(r => sb.Append(r.GetStringFrames()));

        return sb.ToString();
    }
}
