/*
 * Holds one patient visit: a required PV1 and an optional PV2, taken either from an already parsed
 * PV1 or parsed out of raw segment bytes. GetStringFrames writes them back out as text frames.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;

/// <summary>
/// A PV1 with an optional PV2; every other segment type is skipped.
/// </summary>
internal class OulPatientVisit
{
    public HL7Pv1Segment PatientVisit { get; }

    public HL7Pv2Segment? PatientVisitAdditionalInformation { get; init; }

    /// <summary>
    /// With this constructor, PV2 is attached afterwards through its init accessor.
    /// </summary>
    public OulPatientVisit(HL7Pv1Segment patientVisit)
    {
        PatientVisit = patientVisit;
    }

    /// <summary>
    /// A repeated PV1 or PV2 replaces the one before it.
    /// </summary>
    public OulPatientVisit(List<byte[]> segments)
    {
        foreach (var segment in segments)
        {
            switch (HL7Segment.Create(segment))
            {
                case HL7Pv1Segment pv1:
                    PatientVisit = pv1;
                    break;
                case HL7Pv2Segment pv2:
                    PatientVisitAdditionalInformation = pv2;
                    break;
            }
        }

        // The check runs after the loop, so a PV1 anywhere in the list passes, while an empty list
        // or a PV2 alone throws.
        if (PatientVisit == null)
            ThrowHelper.ThrowArgumentException("PatientVisit cannot be null");
    }

    public string GetStringFrames()
    {
        var sb = new StringBuilder();
        
        // PV1 is written before PV2, even when PV2 came first in the input.
        sb.Append(PatientVisit.GetStringFrame());

        if (PatientVisitAdditionalInformation != null)
        {
            sb.Append(PatientVisitAdditionalInformation.GetStringFrame());
        }

        return sb.ToString();
    }
}
