/*
 * Groups an OML observation request with its optional observation and specimen lists. Only the
 * request is required, and both lists are null unless given in an initializer.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

public class OrderObservationRequestOml
{
    public ObservationRequest ObservationRequest { get; }

    public List<OrderObservationRequestObservationOml>? Observations { get; init; }

    /// <summary>
    /// Container Specimen
    /// </summary>
    public List<OrderObservationRequestSpecimenOml>? Specimens { get; init; }

    public OrderObservationRequestOml(ObservationRequest observationRequest)
    {
        ObservationRequest = observationRequest;
    }
}
