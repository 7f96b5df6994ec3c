/*
 * Groups ORU observation results under one patient. The result list is required, while the patient
 * identification is optional and init-only.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oru;

public class PatientObservationRequestOru
{
    public PatientIdentification? PatientIdentification { get; init; }

    public List<PatientObservationResultOru> PatientObservationResults { get; }

    public PatientObservationRequestOru(List<PatientObservationResultOru> patientObservationResults)
    {
        PatientObservationResults = patientObservationResults;
    }
}
