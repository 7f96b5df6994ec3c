/*
 * An EventAction whose single code string is set by the constructor and stays read-only afterward.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;


namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;

public class PoctSightReleaseVendorLockout : EventAction
{
    public string Code { get; }

    public PoctSightReleaseVendorLockout(string code)
    {
        Code = code;
    }
}
