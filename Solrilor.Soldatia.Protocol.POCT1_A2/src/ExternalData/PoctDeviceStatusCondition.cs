namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// DST.condition_cd as the host sees it. InProgress and UnlockSucceeded are the unlock states the
/// host mirrors to its backend.
/// </summary>
public enum PoctDeviceStatusCondition
{
    Ready,
    StandBy,
    Busy,
    Locked,
    PartialLock,
    InProgress,
    UnlockSucceeded,
    Unknown
}
