/*
 * Converts between the ORL observation-request model and its message group in both directions. The
 * OBR segment's Value becomes ObservationRequest, and a new HL7ObrSegment is built on the way
 * back. Each specimen passes through the shared ResponseOrderObservationSpecimenOrlMapper.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orl;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orl;

internal class ResponseOrderObservationOrlMapper : IMap<ResponseOrderObservationOrl, OrlResponseOrderObservation>,
    IMap<OrlResponseOrderObservation, ResponseOrderObservationOrl>
{
    private static readonly Lazy<ResponseOrderObservationOrlMapper> _lazy =
        new(() => new ResponseOrderObservationOrlMapper());

    private static readonly ResponseOrderObservationSpecimenOrlMapper _specimenOrlMapper =
        ResponseOrderObservationSpecimenOrlMapper.Instance;

    public static ResponseOrderObservationOrlMapper Instance => _lazy.Value;

    public ResponseOrderObservationOrl Map(OrlResponseOrderObservation target)
    {
        // A null group maps to null, which lets ResponseOrderOrlMapper pass along an order with no
        // observation request without a check of its own.
        if (target == null) return null;

        return new ResponseOrderObservationOrl(target.ObservationRequest.Value)
        {
            Specimens = target.Specimens?.Select(s => _specimenOrlMapper.Map(s)).ToList()
        };
    }

    public OrlResponseOrderObservation Map(ResponseOrderObservationOrl target)
    {
        if (target == null) return null;

        return new OrlResponseOrderObservation(new Segments.Result.HL7ObrSegment(target.ObservationRequest))
        {
            Specimens = target.Specimens?.ConvertAll(s => _specimenOrlMapper.Map(s))
        };
    }
}
