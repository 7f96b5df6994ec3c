/*
 * Immutable transfer model: an EventType plus patient identification and visit data. It cannot
 * change after construction because every property is get-only.
 */
using Solrilor.Soldatia.Protocol.HL7.Constants;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adt;

public class TransferPatient
{
    public EventType EventType { get; }
    public PatientIdentification PatientIdentification { get; }
    public PatientVisit PatientVisit { get; }

    public TransferPatient(EventType eventType, PatientIdentification patientIdentification, PatientVisit patientVisit)
    {
        EventType = eventType;
        PatientIdentification = patientIdentification;
        PatientVisit = patientVisit;
    }
}
