/*
 * Holds one observation request of an ORU message with its optional results and specimens, both
 * null unless supplied in an initializer.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oru;

public class PatientObservationResultOru
{
    public ObservationRequest ObservationRequest { get; }

    public List<ObservationResult>? ObservationResults { get; init; }

    public List<Specimen>? Specimens { get; init; }

    public PatientObservationResultOru(ObservationRequest observationRequest)
    {
        ObservationRequest = observationRequest;
    }
}
