/*
 * Holds one specimen of an ORL response with an optional list of its container details, fixed at
 * initialization.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;

public class ResponseOrderObservationSpecimenOrl
{
    public Specimen Specimen { get; }

    public List<SpecimenContainerDetail>? SpecimenContainerDetail { get; init; }

    public ResponseOrderObservationSpecimenOrl(Specimen specimen)
    {
        Specimen = specimen;
    }
}
