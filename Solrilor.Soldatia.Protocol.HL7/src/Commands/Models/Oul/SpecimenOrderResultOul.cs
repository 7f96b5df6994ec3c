/*
 * Holds one OUL observation result with an optional notes list that can be set only at
 * initialization.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;

public class SpecimenOrderResultOul
{
    public ObservationResult ObservationResult { get; }

    public List<NotesAndComments>? NotesAndComments { get; init; }

    public SpecimenOrderResultOul(ObservationResult observationResult)
    {
        ObservationResult = observationResult;
    }
}
