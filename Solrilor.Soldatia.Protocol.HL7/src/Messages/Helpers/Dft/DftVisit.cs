using System.Text;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;

/// <summary>
/// Optional PV1 and PV2 visit segments, and neither one is required.
/// </summary>
internal class DftVisit
{
    public HL7Pv1Segment? PatientVisit { get; init; }

    public HL7Pv2Segment? PatientVisitAdditionalInformation { get; init; }
    
    public DftVisit()
    {
    }

    /// <summary>
    /// Other segment types are ignored, and an empty list gives a visit with both segments null.
    /// </summary>
    public DftVisit(List<byte[]> segments)
    {
        foreach (var segment in segments)
        {
            var baseSegment = HL7Segment.Create(segment);
            switch (baseSegment)
            {
                case HL7Pv1Segment pv1Segment:
                    PatientVisit = pv1Segment;
                    break;
                case HL7Pv2Segment pv2Segment:
                    PatientVisitAdditionalInformation = pv2Segment;
                    break;
            }
        }
    }

    /// <summary>
    /// Writes PV1 before PV2 and skips any segment that is null. With neither present it returns an
    /// empty string.
    /// </summary>
    public string GetStringFrames()
    {
        StringBuilder sb = new();

        if (PatientVisit != null)
        {
            sb.Append(PatientVisit.GetStringFrame());
        }

        if (PatientVisitAdditionalInformation != null)
        {
            sb.Append(PatientVisitAdditionalInformation.GetStringFrame());
        }

        return sb.ToString();
    }
}
