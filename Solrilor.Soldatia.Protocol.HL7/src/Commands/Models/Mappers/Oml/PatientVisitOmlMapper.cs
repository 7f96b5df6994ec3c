/*
 * Converts an OML patient visit both ways between its command model and its PV1 and PV2 segments,
 * returning null for null input, through a lazily created singleton.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oml;

internal class PatientVisitOmlMapper : IMap<PatientVisitOml, OmlPatientVisit>, IMap<OmlPatientVisit, PatientVisitOml>
{
    public PatientVisitOml? Map(OmlPatientVisit? target)
    {
        if (target is null) return null;

        return new PatientVisitOml(target.PatientVisit.Value)
        {
            PatientVisitAdditionalInformation = target.PatientVisitAdditionalInformation?.Value
        };
    }

    public OmlPatientVisit? Map(PatientVisitOml? target)
    {
        if (target is null) return null;

        return new OmlPatientVisit(new HL7Pv1Segment(target.PatientVisit))
        {
            PatientVisitAdditionalInformation = new HL7Pv2Segment(target.PatientVisitAdditionalInformation)
        };
    }

    public PatientVisitOmlMapper()
    {
    }

    static PatientVisitOmlMapper()
    {
        // Lazy defers creation until Instance is first read and, in its default mode, builds one
        // instance even across threads.
        _lazy = new(() => new());
    }

    private static readonly Lazy<PatientVisitOmlMapper> _lazy;

    public static PatientVisitOmlMapper Instance => _lazy.Value;
}
