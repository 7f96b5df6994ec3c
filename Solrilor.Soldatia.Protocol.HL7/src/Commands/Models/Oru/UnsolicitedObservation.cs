/*
 * Top level of an ORU unsolicited observation, holding the required list of patient groups exactly
 * as passed to the constructor.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oru;

public class UnsolicitedObservation
{
    public List<PatientObservationRequestOru> PatientObservationRequests { get; }

    public UnsolicitedObservation(List<PatientObservationRequestOru> patientObservationRequests)
    {
        PatientObservationRequests = patientObservationRequests;
    }
}
