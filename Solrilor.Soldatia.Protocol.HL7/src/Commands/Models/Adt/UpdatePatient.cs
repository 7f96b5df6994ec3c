/*
 * Immutable patient update model carrying the EventType, identification and visit data. The
 * constructor stores them without any checks or copies.
 */
using Solrilor.Soldatia.Protocol.HL7.Constants;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adt;

public class UpdatePatient
{
    public EventType EventType { get; }
    public PatientIdentification PatientIdentification { get; }
    public PatientVisit PatientVisit { get; }

    public UpdatePatient(EventType eventType, PatientIdentification patientIdentification, PatientVisit patientVisit)
    {
        EventType = eventType;
        PatientIdentification = patientIdentification;
        PatientVisit = patientVisit;
    }
}
