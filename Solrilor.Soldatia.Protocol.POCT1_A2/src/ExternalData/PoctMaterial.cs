/*
 * Pairs a lot number with a removal flag; IsQCLiquid defaults to false and only this assembly can
 * set it.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// Material
/// </summary>
public class PoctMaterial
{
    public string LotNumber { get; }
    public bool IsRemoved { get; }
    internal bool IsQCLiquid { get; set; } = false;

    public PoctMaterial(string lotNumber, bool isRemoved)
    {
        LotNumber = lotNumber;
        IsRemoved = isRemoved;
    }
}
