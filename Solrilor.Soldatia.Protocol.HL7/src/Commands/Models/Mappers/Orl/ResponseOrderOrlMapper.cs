/*
 * Converts between the ORL order model and its message group in both directions. The ORC segment's
 * Value becomes CommonOrder, and TQ1 segment values become Timings. The observation request is
 * delegated to ResponseOrderObservationOrlMapper, which turns a null request into null.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orl;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orl;

internal class ResponseOrderOrlMapper : IMap<ResponseOrderOrl, OrlResponseOrder>,
    IMap<OrlResponseOrder, ResponseOrderOrl>
{
    private static readonly Lazy<ResponseOrderOrlMapper> _lazy =
        new(() => new ResponseOrderOrlMapper());

    private static readonly ResponseOrderObservationOrlMapper _observationOrlMapper =
        ResponseOrderObservationOrlMapper.Instance;

    public static ResponseOrderOrlMapper Instance => _lazy.Value;

    public ResponseOrderOrl Map(OrlResponseOrder target)
    {
        // target and target.CommonOrder must be non-null, since Value is read without a check. A
        // null Timings list stays null.
        var responseOrder = new ResponseOrderOrl(target.CommonOrder.Value)
        {
            Timings = target.Timings?.Select(t => t.Value).ToList()
        };
        responseOrder.ObservationRequest = _observationOrlMapper.Map(target.ObservationRequest);
        return responseOrder;
    }

    public OrlResponseOrder Map(ResponseOrderOrl target) =>
        new OrlResponseOrder(new HL7OrcSegment(target.CommonOrder))
        {
            Timings = target.Timings?.ConvertAll(t => new HL7Tq1Segment(t)),
            ObservationRequest = _observationOrlMapper.Map(target.ObservationRequest)
        };
}
