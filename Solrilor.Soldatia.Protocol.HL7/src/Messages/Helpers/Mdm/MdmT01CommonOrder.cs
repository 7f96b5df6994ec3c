/*
 * Groups an ORC with its TQ1 timing segments, one OBR and its NTE notes, built either from segment
 * objects or by typing each raw byte segment through HL7Segment.Create. GetStringFrames writes
 * them back as text.
 */
using System.Text;

using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Mdm;

internal class MdmT01CommonOrder
{
    public HL7OrcSegment CommonOrder { get; }
    public List<HL7Tq1Segment>? TimeQuantities { get; init; }
    public HL7ObrSegment ObservationRequest { get; }
    public List<HL7NteSegment>? NotesAndCommentsForObservation { get; init; }

    public MdmT01CommonOrder(HL7OrcSegment commonOrder, HL7ObrSegment observationRequest)
    {
        CommonOrder = commonOrder;
        ObservationRequest = observationRequest;
    }

    public MdmT01CommonOrder(List<byte[]> segments)
    {
        foreach (var segment in segments)
        {
            // Segment types other than ORC, TQ1, OBR and NTE fall through the switch and are
            // dropped. A repeated ORC or OBR overwrites the earlier one, so the last one wins.
            var hl7Segment = HL7Segment.Create(segment);
            switch (hl7Segment)
            {
                case HL7OrcSegment orcSegment:
                    CommonOrder = orcSegment;
                    break;
                case HL7Tq1Segment tq1Segment:
                    (TimeQuantities ??= new()).Add(tq1Segment);
                    break;
                case HL7ObrSegment obrSegment:
                    ObservationRequest = obrSegment;
                    break;
                case HL7NteSegment nteSegment:
                    (NotesAndCommentsForObservation ??= new()).Add(nteSegment);
                    break;
            }
        }

        // Both checks run after the loop because ORC and OBR may arrive in any order; an input
        // missing either one is passed to ThrowHelper.
        if(CommonOrder is null) ThrowHelper.ThrowArgumentException("Common Order cannot be null");
        if(ObservationRequest is null) ThrowHelper.ThrowArgumentException("Observation Request cannot be null");
    }
    
    public string GetStringFrames()
    {
        StringBuilder sb = new();
        
        // The output order of ORC, TQ1, OBR, NTE is fixed and ignores the input order, and no
        // separator is added between frames.
        sb.Append(CommonOrder.GetStringFrame());
        TimeQuantities?.ForEach(t => sb.Append(t.GetStringFrame()));
        sb.Append(ObservationRequest.GetStringFrame());
        NotesAndCommentsForObservation?.ForEach(n => sb.Append(n.GetStringFrame()));
        
        return sb.ToString();
    }
}
