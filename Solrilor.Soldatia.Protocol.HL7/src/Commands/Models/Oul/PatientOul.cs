/*
 * Holds the patient part of an OUL message. Identification is required, while the additional
 * demographics, identification notes and patient observations are optional and init-only. The
 * visit group has a public setter, so it can be attached after construction.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;

public class PatientOul
{
    public PatientIdentification PatientIdentification { get; }
    
    public PatientAdditionalDemographic? PatientAdditionalDemographic { get; init; }
    
    public List<NotesAndComments>? NotesAndCommentsForPatientId { get; init; } // NTE

    public List<ObservationResult>? ObservationForPatientId { get; init; } // OBX

    public PatientVisitOul? Visit { get; set; }

    public PatientOul(PatientIdentification patientIdentification)
    {
        PatientIdentification = patientIdentification;
    }
}
