/*
 * Converts an OML patient group both ways between its command model and HL7 segments, returning
 * null for null input. PID is required, PD1 and NTE are optional, and the visit is handed to the
 * visit mapper, which follows the same null rule.
 */
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oml;

internal class PatientOmlMapper : IMap<PatientOml, OmlPatient>, IMap<OmlPatient, PatientOml>
{
    public PatientOml? Map(OmlPatient? target)
    {
        if (target is null) return null;

        return new PatientOml(target.PatientIdentification.Value)
        {
            PatientAdditionalDemographic = target.PatientAdditionalDemographic?.Value,
            NotesAndCommentsForPatientId = target.NotesAndCommentsForPatientId?.Select(n => n.Value).ToList(),
            Visit = _visitMapper.Map(target.Visit)
        };
    }

    public OmlPatient? Map(PatientOml? target)
    {
        if (target is null) return null;

        return new OmlPatient(new HL7PidSegment(target.PatientIdentification))
        {
            PatientAdditionalDemographic = new HL7Pd1Segment(target.PatientAdditionalDemographic),
            NotesAndCommentsForPatientId = target.NotesAndCommentsForPatientId?.ConvertAll(n => new HL7NteSegment(n)),
            Visit = _visitMapper.Map(target.Visit)
        };
    }

    public PatientOmlMapper()
    {
    }

    static PatientOmlMapper()
    {
        _lazy = new(() => new());
    }

    private static readonly Lazy<PatientOmlMapper> _lazy;
    /// <summary>
    /// Read once during type initialization, before the static constructor sets up the lazy
    /// singleton.
    /// </summary>
    private static readonly PatientVisitOmlMapper _visitMapper = PatientVisitOmlMapper.Instance;

    public static PatientOmlMapper Instance => _lazy.Value;
}
