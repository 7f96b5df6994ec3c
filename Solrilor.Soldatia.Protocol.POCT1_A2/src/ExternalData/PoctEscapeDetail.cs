namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// ESC.detail_cd: OTH, TOP and CNC.
/// </summary>
public enum PoctEscapeDetail
{
    OtherReason,
    UnsupportedTopic,
    CannotCompleteTopic
}
