/*
 * Immutable discharge model holding the EventType, patient identification and visit data. The
 * constructor stores all three as given, without null checks.
 */
using Solrilor.Soldatia.Protocol.HL7.Constants;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adt;

public class DischargePatient
{
    public EventType EventType { get; }
    public PatientIdentification PatientIdentification { get; }
    public PatientVisit PatientVisit { get; }

    public DischargePatient(EventType eventType, PatientIdentification patientIdentification, PatientVisit patientVisit)
    {
        EventType = eventType;
        PatientIdentification = patientIdentification;
        PatientVisit = patientVisit;
    }
}
