/*
 * Pairs a patient visit with optional additional visit information for OML messages, and only the
 * visit is required at construction.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

public class PatientVisitOml
{
    public PatientVisit PatientVisit { get; }

    public PatientVisitAdditionalInformation? PatientVisitAdditionalInformation { get; init; }

    public PatientVisitOml(PatientVisit patientVisit)
    {
        PatientVisit = patientVisit;
    }
}
