/*
 * Immutable registration model that keeps the trigger EventType beside patient identification and
 * visit data. It has get-only properties set once by its constructor.
 */
using Solrilor.Soldatia.Protocol.HL7.Constants;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adt;

public class RegisterPatient
{
    public EventType EventType { get; }
    public PatientIdentification PatientIdentification { get; }
    public PatientVisit PatientVisit { get; }

    public RegisterPatient(EventType eventType, PatientIdentification patientIdentification, PatientVisit patientVisit)
    {
        EventType = eventType;
        PatientIdentification = patientIdentification;
        PatientVisit = patientVisit;
    }
}
