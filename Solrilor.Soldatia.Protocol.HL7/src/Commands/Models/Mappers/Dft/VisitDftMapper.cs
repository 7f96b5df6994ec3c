/*
 * Converts between VisitDft and DftVisit. It unwraps the PV1 and PV2 segment values in one
 * direction and wraps the values in new segment objects in the other.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Dft;

internal class VisitDftMapper : IMap<VisitDft, DftVisit>, IMap<DftVisit, VisitDft>
{
    public static VisitDftMapper Instance =>  _lazy.Value;
    private static readonly Lazy<VisitDftMapper> _lazy = new Lazy<VisitDftMapper>(() => new VisitDftMapper());

    public VisitDft? Map(DftVisit? target)
    {
        // Null input returns null in both directions, so a missing visit stays absent.
        if (target == null) return null;

        return new VisitDft
        {
            PatientVisit = target.PatientVisit?.Value,
            PatientVisitAdditionalInformation = target.PatientVisitAdditionalInformation?.Value
        };
    }

    public DftVisit? Map(VisitDft? target)
    {
        if (target == null) return null;

        // Both segments are always constructed, even when the model's value is null, so this
        // result never has a null segment property.
        return new DftVisit
        {
            PatientVisit = new HL7Pv1Segment(target.PatientVisit),
            PatientVisitAdditionalInformation = new HL7Pv2Segment(target.PatientVisitAdditionalInformation)
        };
    }
}
