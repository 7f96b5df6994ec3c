/*
 * Holds one order under an OUL specimen. The observation request is required, while its common
 * order group, notes, timing and results are optional, init-only and null when absent.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;

public class SpecimenOrderOul
{
    public ObservationRequest ObservationOrder { get; }
    
    public SpecimenOrderCommonOrderOul? CommonOrder { get; init; }

    public List<NotesAndComments>? NotesAndCommentsForDetail { get; init; }
    
    public List<TimingQuantity>? TimingQuantity { get; init; }

    public List<SpecimenOrderResultOul>? Results { get; init; }

    public SpecimenOrderOul(ObservationRequest observationOrder)
    {
        ObservationOrder = observationOrder;
    }
}
