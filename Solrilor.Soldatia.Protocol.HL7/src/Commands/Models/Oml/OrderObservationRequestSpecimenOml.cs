/*
 * Holds one specimen of an OML observation request with its optional notes, observation results
 * and container groups. The nesting runs from specimen to containers, and each container carries
 * its own notes and results.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

public class OrderObservationRequestSpecimenOml
{
    public Specimen Specimen { get; }

    public List<NotesAndComments>? NotesAndCommentsForSpecimen { get; init; } // NTE

    public List<ObservationResult>? SpecimenObservations { get; init; }// OBX

    public List<OrderObservationRequestSpecimenContainerOml>? Containers { get; init; } // Container Container

    public OrderObservationRequestSpecimenOml(Specimen specimen)
    {
        Specimen = specimen;
    }
}
