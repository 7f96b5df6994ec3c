/*
 * Converts between the top-level ORL response model and its message group in both directions. The
 * PID segment's Value becomes PatientIdentification and is wrapped back in a new HL7PidSegment.
 * Each order goes through ResponseOrderOrlMapper, so one call walks the order, observation-request
 * and specimen mappers in turn.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orl;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orl;

internal class ResponseOrlMapper : IMap<ResponseOrl, OrlResponse>, IMap<OrlResponse, ResponseOrl>
{
    private static readonly Lazy<ResponseOrlMapper> _lazy = new(() => new ResponseOrlMapper());

    private static readonly ResponseOrderOrlMapper _orderOrlMapper = ResponseOrderOrlMapper.Instance;

    public static ResponseOrlMapper Instance => _lazy.Value;

    public ResponseOrl Map(OrlResponse target)
    {
        if (target == null) return null;

        return new ResponseOrl(target.PatientIdentification.Value)
        {
            Orders = target.Orders?.Select(o => _orderOrlMapper.Map(o)).ToList()
        };
    }

    public OrlResponse Map(ResponseOrl target)
    {
        // A null response maps to null in both directions, and a null Orders list also stays null.
        if (target == null) return null;

        return new OrlResponse(new HL7PidSegment(target.PatientIdentification))
        {
            Orders = target.Orders?.ConvertAll(o => _orderOrlMapper.Map(o))
        };
    }
}
