/*
 * An EventAction that holds one reference-range entry: demographic, type and units strings, an
 * enabled flag, and one pair of decimals for each analyte. Every range is a ValueTuple, so an
 * analyte not set in the initializer reads as (0, 0). An unset RangeEnabled reads as false. The
 * type does not order or validate the two elements of a pair. Any meaning given to Item1 and Item2
 * comes from the code that fills and reads them.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;

public class PoctSightReferenceRange : EventAction
{
    public string? Demographics { get; init; }
    public string? Type { get; init; }
    public bool RangeEnabled { get; init; }
    public string? Units { get; init; }
    /// <summary>
    /// Each pair below has two decimal elements. An unset pair is (0, 0).
    /// </summary>
    public ValueTuple<decimal, decimal> RbcReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> WbcReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> PltReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> HgbReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> HctReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> McvReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> MchReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> MchcReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> RdwReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> NeutReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> NeutPercentReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> LymphReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> LymphPercentReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> MonoReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> MonoPercentReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> EosReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> EosPercentReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> BasoReferenceRange { get; init; }
    public ValueTuple<decimal, decimal> BasoPercentReferenceRange { get; init; }
}
