/*
 * Holds one specimen container detail inside an OML specimen group. The notes and observation
 * results for that container are both optional, init-only and null when absent.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

public class OrderObservationRequestSpecimenContainerOml
{
    public SpecimenContainerDetail SpecimenContainer { get; }

    public List<NotesAndComments>? NotesAndCommentsForSpecimenContainer { get; init; } // NTE

    public List<ObservationResult>? ContainerObservations { get; init; }// OBX

    public OrderObservationRequestSpecimenContainerOml(SpecimenContainerDetail specimenContainer)
    {
        SpecimenContainer = specimenContainer;
    }
}
