/*
 * Holds the patient part of an ORL response: the required patient identification and an optional
 * list of response orders set at initialization.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;

public class ResponseOrl
{
    public PatientIdentification PatientIdentification { get; }
        
    public List<ResponseOrderOrl>? Orders { get; init; }

    public ResponseOrl(PatientIdentification patientIdentification)
    {
        PatientIdentification = patientIdentification;
    }
}
