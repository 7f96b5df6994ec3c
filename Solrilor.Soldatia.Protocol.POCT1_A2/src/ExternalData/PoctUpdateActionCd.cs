namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// UPD.action_cd; the values are the codes sent, so (char)action gives "I" or "D".
/// </summary>
public enum PoctUpdateActionCd
{
    Insert = 'I',
    Delete = 'D'
}
