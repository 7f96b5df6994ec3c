/*
 * Converts a DFT common-order group to and from its command model: an ORC segment, optional TQ1
 * timing segments, one order group and optional observation groups. Each direction wraps or
 * unwraps the ORC and TQ1 segments itself and hands the order and observation parts to their
 * shared singleton mappers. A null optional list stays null and is never turned into an empty one.
 */
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Dft;

internal class CommonOrderDftMapper : IMap<CommonOrderDft, DftCommonOrder>, IMap<DftCommonOrder, CommonOrderDft>
{
    /// <summary>
    /// Lazy&lt;T&gt; in its default mode runs the factory once, even when the first calls arrive on
    /// several threads together.
    /// </summary>
    private static readonly Lazy<CommonOrderDftMapper> _lazy =
        new Lazy<CommonOrderDftMapper>(() => new CommonOrderDftMapper());

    private static readonly CommonOrderOrderDftMapper _orderMapper = CommonOrderOrderDftMapper.Instance;

    private static readonly CommonOrderObservationDftMapper _observationMapper =
        CommonOrderObservationDftMapper.Instance;

    public static CommonOrderDftMapper Instance => _lazy.Value;

    public CommonOrderDft Map(DftCommonOrder target)
    {
        // Order is passed through unchecked; the order mapper returns null for a null group, so a
        // common order without an order group maps without error.
        return new CommonOrderDft(target.CommonOrder.Value!)
        {
            TimingQuantities = target.TimingQuantities?.Select(t => t.Value!).ToList(),
            Order = _orderMapper.Map(target.Order),
            Observations = target.Observations?.Select(r => _observationMapper.Map(r)).ToList()
        };
    }

    public DftCommonOrder Map(CommonOrderDft target)
    {
        return new DftCommonOrder(new HL7OrcSegment(target.CommonOrder),
            target.TimingQuantities?.ConvertAll(t => new HL7Tq1Segment(t)),
            _orderMapper.Map(target.Order),
            target.Observations?.ConvertAll(r => _observationMapper.Map(r)));
    }
}
