/*
 * Holds an ORL observation request with its optional specimen list, which stays null unless set at
 * initialization.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;

public class ResponseOrderObservationOrl
{
    public ObservationRequest ObservationRequest { get; }

    public List<ResponseOrderObservationSpecimenOrl>? Specimens { get; init; }

    public ResponseOrderObservationOrl(ObservationRequest observationRequest)
    {
        ObservationRequest = observationRequest;
    }
}
