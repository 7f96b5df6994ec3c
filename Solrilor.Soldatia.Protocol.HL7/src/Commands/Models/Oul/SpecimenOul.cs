/*
 * Holds one specimen of an OUL message. The specimen information and its order list are required,
 * while the specimen observations and container details are optional init-only lists.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;

public class SpecimenOul
{
    public Specimen SpecimenInformation { get; }

    public List<ObservationResult>? ObservationResultForSpecimen { get; init; }
    
    public List<SpecimenContainerDetail>? ContainerInformation { get; init; }
    
    public List<SpecimenOrderOul> Orders { get; }

    public SpecimenOul(Specimen specimenInformation, List<SpecimenOrderOul> orders)
    {
        SpecimenInformation = specimenInformation;
        Orders = orders;
    }
}
