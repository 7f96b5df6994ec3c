/*
 * Models an MDM original document notification as a set of segment objects. Header, event type,
 * patient identification, patient visit and the transcription document header come through the
 * constructor and are read-only afterwards. The order groups and consent segments are optional
 * lists that only an object initializer can supply, and they are null otherwise.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mdm;

public class OriginalDocumentNotificationMessage
{
    public MessageHeader Header { get; }
    
    public EventType EventType { get; }

    public PatientIdentification PatientIdentification { get; }

    public PatientVisit PatientVisit { get; }
    
    public List<CommonOrderMdmT01>? CommonOrders { get; init; }

    public TranscriptionDocumentHeader DocumentNotification { get; }

    public List<Consent>? ConsentSegments { get; init; }

    public OriginalDocumentNotificationMessage(MessageHeader header, EventType eventType, PatientIdentification patientIdentification, PatientVisit patientVisit, TranscriptionDocumentHeader documentNotification)
    {
        Header = header;
        EventType = eventType;
        PatientIdentification = patientIdentification;
        PatientVisit = patientVisit;
        DocumentNotification = documentNotification;
    }
}
