/*
 * Holds one observation result inside an OML observation request, with that result's notes as an
 * optional init-only list.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

public class OrderObservationRequestObservationOml
{
    public ObservationResult ObservationResult { get; }
            
    public List<NotesAndComments>? NotesAndCommentsForResults { get; init; } // NTE

    public OrderObservationRequestObservationOml(ObservationResult observationResult)
    {
        ObservationResult = observationResult;
    }
}
