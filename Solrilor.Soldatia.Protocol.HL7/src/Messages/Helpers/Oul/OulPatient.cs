/*
 * Splits the segments of one patient group of an OUL message into identification, extra
 * demographics, notes, patient-level observations and a visit subgroup. The list constructor runs
 * a small state machine. PV1 opens a visit buffer and unlisted segment types join it. An OBX, a
 * new PV1 or the end of input closes the buffer into an OulPatientVisit. GetStringFrames then
 * writes the parts back in a fixed order.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using System.Text;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;

using Segments.General;

using Segments.Result;

internal class OulPatient
{
    public HL7PidSegment PatientIdentification { get; }

    public HL7Pd1Segment? PatientAdditionalDemographic { get; init; }

    public List<HL7NteSegment>? NotesAndCommentsForPatientId { get; init; }

    public List<HL7ObxSegment>? ObservationForPatientId { get; init; }

    public OulPatientVisit? Visit { get; init; }

    public OulPatient(HL7PidSegment patientIdentification)
    {
        PatientIdentification = patientIdentification;
    }

    public OulPatient(List<byte[]> segments)
    {
        // visitSegments buffers raw segments for the visit being collected. visitOpen tells
        // whether that buffer began with a PV1 and must become a visit when closed.
        var visitSegments = new List<byte[]>();

        var visitOpen = false;

        foreach (byte[] segment in segments)
        {
            switch (HL7Segment.Create(segment))
            {
                case HL7PidSegment pid:
                    PatientIdentification = pid;
                    break;
                case HL7Pd1Segment pd1:
                    PatientAdditionalDemographic = pd1;
                    break;
                // NTE always goes to the patient notes, even while a visit is being collected.
                case HL7NteSegment nte:
                    (NotesAndCommentsForPatientId ??= new ()).Add(nte);
                    break;
                // An OBX ends any open visit. For PID, PV1, PV2, OBX the visit gets PV1 and PV2,
                // and the OBX is stored at patient level.
                case HL7ObxSegment obx:
                    if (visitOpen)
                    {
                        Visit = new OulPatientVisit(visitSegments);
                    }
                    // The buffer is cleared even when no visit was open, which drops unlisted
                    // segments that arrived before any PV1.
                    visitSegments.Clear();
                    
                    visitOpen = false;
                    (ObservationForPatientId ??= new ()).Add(obx);
                    break;
                case HL7Pv1Segment:
                    if (visitOpen)
                    {
                        // Visit is overwritten each time a group closes, so with two PV1 groups
                        // only the second remains.
                        Visit = new OulPatientVisit(visitSegments);
                    }
                    visitSegments.Clear();

                    visitOpen = true;
                    visitSegments.Add(segment);
                    break;
                default:
                    visitSegments.Add(segment);
                    break;
            }
        }

        if (visitOpen)
        {
            Visit = new OulPatientVisit(visitSegments);
        }

        if (PatientIdentification == null)
            ThrowHelper.ThrowArgumentException("PatientIdentification cannot be null");
    }

    /// <summary>
    /// Output order is PID, PD1, NTE, OBX, then the visit. This can differ from input order: a
    /// visit read before an OBX is written after it.
    /// </summary>
    public string GetStringFrames()
    {
        var sb = new StringBuilder();
        sb.Append(PatientIdentification.GetStringFrame());

        if (PatientAdditionalDemographic != null)
        {
            sb.Append(PatientAdditionalDemographic.GetStringFrame());
        }

        NotesAndCommentsForPatientId?.ForEach(n => sb.Append(n.GetStringFrame()));
        ObservationForPatientId?.ForEach(o => sb.Append(o.GetStringFrame()));
        
        if (Visit != null)
        {
            sb.Append(Visit.GetStringFrames());
        }

        return sb.ToString();
    }
}
