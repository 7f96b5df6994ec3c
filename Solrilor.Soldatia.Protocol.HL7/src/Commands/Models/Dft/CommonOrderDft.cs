/*
 * Groups one required common order with optional timing quantities, order detail and observations.
 * The optional parts are init-only and stay null unless an object initializer sets them.
 */
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;

public class CommonOrderDft
{
    public CommonOrder CommonOrder { get; }
    public List<TimingQuantity>? TimingQuantities { get; init; }
    public CommonOrderOrderDft? Order { get; init; }
    public List<CommonOrderObservationDft>? Observations { get; init; }

    public CommonOrderDft(CommonOrder commonOrder)
    {
        CommonOrder = commonOrder;
    }
}
