/*
 * Converts a patient visit between its PV1/PV2 segments and the PatientVisitOul model, in both
 * directions; PatientOulMapper calls it for the Visit property. A null visit gives null either
 * way.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oul;

using System;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

internal class PatientVisitOulMapper :
    IMap<PatientVisitOul, OulPatientVisit>,
    IMap<OulPatientVisit, PatientVisitOul>
{
    static readonly Lazy<PatientVisitOulMapper> _lazy =
        new(() => new PatientVisitOulMapper());

    public static PatientVisitOulMapper Instance => _lazy.Value;

    public PatientVisitOul? Map(OulPatientVisit? target)
    {
        if (target == null)
        {
            return null;
        }
        // PV1 is read without a null check and must be present; a missing PV2 leaves the
        // additional information null.
        return new PatientVisitOul(
            target.PatientVisit.Value)
        {
            PatientVisitAdditionalInformation = target.PatientVisitAdditionalInformation?.Value
        };
    }

    public OulPatientVisit? Map(PatientVisitOul target)
    {
        if (target == null)
        {
            return null;
        }
        // The PV2 segment is created here even when the additional information is null.
        return new OulPatientVisit(
            new HL7Pv1Segment(
                target.PatientVisit))
        {
            PatientVisitAdditionalInformation = new HL7Pv2Segment(
                target.PatientVisitAdditionalInformation)
        };
    }
}
