/*
 * Holds the patient part of an OML message. Identification is required, while the additional
 * demographics, the notes on the identification and the visit group are optional and fixed at
 * initialization.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

public class PatientOml
{
    public PatientIdentification PatientIdentification { get; }

    public PatientAdditionalDemographic? PatientAdditionalDemographic { get; init; }

    public List<NotesAndComments>? NotesAndCommentsForPatientId { get; init; } // NTE

    public PatientVisitOml? Visit { get; init; }

    public PatientOml(PatientIdentification patientIdentification)
    {
        PatientIdentification = patientIdentification;
    }
}
