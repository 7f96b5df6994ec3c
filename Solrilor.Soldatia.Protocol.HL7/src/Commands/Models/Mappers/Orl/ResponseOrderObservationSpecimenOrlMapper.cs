/*
 * Converts between the ORL specimen model and its message group in both directions. The SPM
 * segment's Value becomes Specimen, and each SAC segment's Value becomes a container detail. New
 * HL7SpmSegment and HL7SacSegment objects are built on the way back.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orl;
using Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orl;

internal class ResponseOrderObservationSpecimenOrlMapper : IMap<ResponseOrderObservationSpecimenOrl, OrlResponseOrderObservationSpecimen>,
    IMap<OrlResponseOrderObservationSpecimen, ResponseOrderObservationSpecimenOrl>
{
    private static readonly Lazy<ResponseOrderObservationSpecimenOrlMapper> _lazy =
        new(() => new ResponseOrderObservationSpecimenOrlMapper());

    public static ResponseOrderObservationSpecimenOrlMapper Instance => _lazy.Value;

    /// <summary>
    /// Unlike ResponseOrderObservationOrlMapper, neither direction checks for null, so target and
    /// its Specimen must be non-null. ResponseOrderObservationOrlMapper calls this once per list
    /// entry.
    /// </summary>
    public ResponseOrderObservationSpecimenOrl Map(OrlResponseOrderObservationSpecimen target)
    {
        return new ResponseOrderObservationSpecimenOrl(target.Specimen.Value)
        {
            SpecimenContainerDetail = target.SpecimenContainerDetails?.Select(s => s.Value).ToList()
        };
    }

    public OrlResponseOrderObservationSpecimen Map(ResponseOrderObservationSpecimenOrl target) =>
        new OrlResponseOrderObservationSpecimen(new HL7SpmSegment(target.Specimen))
        {
            SpecimenContainerDetails = target.SpecimenContainerDetail?.ConvertAll(s => new HL7SacSegment(s))
        };
}
