/*
 * Converts an OML order group both ways between its command model and HL7 segments. The ORC is
 * required, the NTE, TQ1 and FT1 lists are mapped item by item, the BLG segment is wrapped or
 * unwrapped, and the observation request goes to the shared request mapper.
 */
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oml;

internal class OrderOmlMapper : IMap<OrderOml, OmlOrder>, IMap<OmlOrder, OrderOml>
{
    public OrderOml Map(OmlOrder target) => new(target.CommonOrder.Value)
    {
        NotesAndCommentsForOrder = target.NotesAndCommentsForOrder?.Select(n => n.Value).ToList(),
        TimingQuantity = target.TimingQuantity?.Select(t => t.Value).ToList(),
        ObservationRequest = _requestMapper.Map(target.ObservationRequest),
        FinancialTransactions = target.FinancialTransactions?.Select(f => f.Value).ToList(),
        BillingSegment = target.BillingSegment?.Value
    };

    public OmlOrder Map(OrderOml target) => new(new HL7OrcSegment(target.CommonOrder))
    {
        NotesAndCommentsForOrder = target.NotesAndCommentsForOrder?.ConvertAll(n => new HL7NteSegment(n)),
        TimingQuantity = target.TimingQuantity?.ConvertAll(t => new HL7Tq1Segment(t)),
        ObservationRequest = _requestMapper.Map(target.ObservationRequest),
        FinancialTransactions = target.FinancialTransactions?.ConvertAll(f => new HL7Ft1Segment(f)),
        BillingSegment = new HL7BlgSegment(target.BillingSegment)
    };

    public OrderOmlMapper()
    {
    }

    /// <summary>
    /// Static field initializers run before this body, so the request mapper is already set by the
    /// time the lazy singleton can be created.
    /// </summary>
    static OrderOmlMapper()
    {
        _lazy = new(() => new());
    }

    private static readonly Lazy<OrderOmlMapper> _lazy;
    /// <summary>
    /// Read once when the type is initialized, so both Map methods reuse the same request mapper
    /// instance.
    /// </summary>
    private static readonly OrderObservationRequestOmlMapper _requestMapper = OrderObservationRequestOmlMapper.Instance;

    public static OrderOmlMapper Instance => _lazy.Value;
}
