/*
 * Holds ORU result data as an OBR request with its OBX results, and groups several such results
 * under one PID patient segment.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oru
{
    internal class OruObservationResult
    {
        /// <summary>The order status</summary>
        public HL7ObrSegment ObservationRequest { get; }
        /// <summary>
        /// Results of the observation
        /// </summary>
        public List<HL7ObxSegment> ObservationResults { get; init; }

        public OruObservationResult(HL7ObrSegment observationRequest)
        {
            this.ObservationRequest = observationRequest;
        }
    }

    internal class OruPatientObservation
    {
        public HL7PidSegment PatientIdentification { get; init; }
        public List<OruObservationResult> PatientObservations { get; }

        public OruPatientObservation(IEnumerable<OruObservationResult> patientObservations)
        {
            // ToList copies the sequence into a new list, so later changes to the source do not
            // reach PatientObservations; a null argument makes ToList throw.
            this.PatientObservations = patientObservations.ToList();
        }
    }
}
