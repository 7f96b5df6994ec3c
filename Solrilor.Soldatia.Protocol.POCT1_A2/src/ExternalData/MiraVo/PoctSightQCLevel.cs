/*
 * Per-level reference values for a control material, with a level label and one decimal per
 * analyte, each set only at initialization. Because decimal is a value type, any analyte left out
 * of the initializer reads as 0. A reader of this object cannot tell an omitted value from a real
 * zero.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;

public class PoctSightQCLevel
{
public string? Level { get; init; }
    public decimal RbcReferenceValue { get; init; }
    public decimal WbcReferenceValue { get; init; }
    public decimal PltReferenceValue { get; init; }
    public decimal HgbReferenceValue { get; init; }
    public decimal HctReferenceValue { get; init; }
    public decimal McvReferenceValue { get; init; }
    public decimal MchReferenceValue { get; init; }
    public decimal MchcReferenceValue { get; init; }
    public decimal RdwReferenceValue { get; init; }
    public decimal NeutReferenceValue { get; init; }
    public decimal NeutPercentReferenceValue { get; init; }
    public decimal LymphReferenceValue { get; init; }
    public decimal LymphPercentReferenceValue { get; init; }
    public decimal MonoReferenceValue { get; init; }
    public decimal MonoPercentReferenceValue { get; init; }
    public decimal EosReferenceValue { get; init; }
    public decimal EosPercentReferenceValue { get; init; }
    public decimal BasoReferenceValue { get; init; }
    public decimal BasoPercentReferenceValue { get; init; }
}
