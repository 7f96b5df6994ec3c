/*
 * Holds one ORL response order. The common order is required, the timings come only from an
 * initializer, and the observation request group can be assigned later.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;

public class ResponseOrderOrl
{
    public CommonOrder CommonOrder { get; }

    public List<TimingQuantity> Timings { get; init; }

    public ResponseOrderObservationOrl? ObservationRequest { get; set; }

    public ResponseOrderOrl(CommonOrder commonOrder)
    {
        CommonOrder = commonOrder;
    }
}
