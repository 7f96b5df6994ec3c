/*
 * An EventAction whose single reason string is set by the constructor and cannot be changed after
 * that.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;

public class PoctSightLockoutWithReason : EventAction
{
    public string Reason { get; }

    public PoctSightLockoutWithReason(string reason)
    {
        Reason = reason;
    }
  }
