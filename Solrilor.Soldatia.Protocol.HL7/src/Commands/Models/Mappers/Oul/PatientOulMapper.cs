/*
 * Converts a patient group between HL7 segments (PID, PD1, NTE, OBX) and the PatientOul model,
 * both ways, and hands the nested visit to PatientVisitOulMapper. Each direction returns null for
 * a null patient, so ObservationMessageMapper can pass an absent patient straight through. PID is
 * read without a null check, so it must be present; the other parts are optional.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oul;

using System;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

internal class PatientOulMapper :
    IMap<PatientOul, OulPatient>,
    IMap<OulPatient, PatientOul>
{
    static readonly Lazy<PatientOulMapper> _lazy =
        new(() => new PatientOulMapper());

    public static PatientOulMapper Instance => _lazy.Value;

    static readonly PatientVisitOulMapper _patientVisitOulMapper = PatientVisitOulMapper.Instance;

    public PatientOul? Map(OulPatient? target)
    {
        // A null patient maps to null rather than throwing.
        if (target == null)
        {
            return null;
        }
        var data = new PatientOul(target.PatientIdentification.Value)
        {
            PatientAdditionalDemographic = target.PatientAdditionalDemographic?.Value,
            NotesAndCommentsForPatientId = target.NotesAndCommentsForPatientId?.Select(
                    n => n.Value).ToList(),
            ObservationForPatientId = target.ObservationForPatientId?.Select(
                    o => o.Value).ToList()
        };
        // Set after the initializer; the visit mapper also returns null for a missing visit.
        data.Visit = _patientVisitOulMapper.Map(target.Visit);

        return data;
    }

    public OulPatient? Map(PatientOul target)
    {
        if (target == null)
        {
            return null;
        }
        // Notes and observations stay null when absent, but PD1 is wrapped in a new segment
        // whatever the demographic's value.
        return new OulPatient(
            new HL7PidSegment(
                target.PatientIdentification))
        {
            PatientAdditionalDemographic = new HL7Pd1Segment(
                target.PatientAdditionalDemographic),
            NotesAndCommentsForPatientId = target.NotesAndCommentsForPatientId?.ConvertAll(
                n => new HL7NteSegment(n)),
            ObservationForPatientId = target.ObservationForPatientId?.ConvertAll(
                o => new HL7ObxSegment(o)),
            Visit = _patientVisitOulMapper.Map(target.Visit)
        };
    }
}
