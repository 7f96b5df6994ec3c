namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// Complete lists go out as XXX.R01, incremental ones as XXX.R02 updates.
/// </summary>
public enum PoctListType
{
    Complete,
    Incremental
}
