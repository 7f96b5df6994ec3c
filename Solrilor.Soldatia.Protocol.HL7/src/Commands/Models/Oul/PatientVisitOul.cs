/*
 * Pairs a patient visit with optional additional visit information for OUL messages, and only the
 * visit is required.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;

public class PatientVisitOul
{    
    public PatientVisit PatientVisit { get; }

    public PatientVisitAdditionalInformation? PatientVisitAdditionalInformation { get; init; }

    public PatientVisitOul(PatientVisit patientVisit)
    {
        PatientVisit = patientVisit;
    }
}
