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

/// <summary>
/// SVC.role_cd: OBS, LQC, EQC, CVR, CAL, PRF.
/// </summary>
public enum PoctObservationServiceRole
{
    Observation,
    LiquidQC,
    ElectronicQC,
    CalibrationVerification,
    Calibration,
    Proficiency,
    Unknown
}

/// <summary>
/// SVC.status_cd: NRM, STA (urgent) and OVR.
/// </summary>
public enum PoctObservationServiceStatus
{
    Normal,
    Urgent,
    Override,
    Unknown
}

/// <summary>
/// SVC.reason_cd: RES, EDT or a new observation.
/// </summary>
public enum PoctObservationServiceReason
{
    New,
    Resend,
    Edited
}

/// <summary>
/// UPD.action_cd; the values are the codes sent, so (char)action gives "I" or "D".
/// </summary>
public enum PoctUpdateActionCd
{
    Insert = 'I',
    Delete = 'D'
}

/// <summary>
/// Complete lists go out as XXX.R01, incremental ones as XXX.R02 updates.
/// </summary>
public enum PoctListType
{
    Complete,
    Incremental
}

/// <summary>
/// ESC.detail_cd: OTH, TOP and CNC.
/// </summary>
public enum PoctEscapeDetail
{
    OtherReason,
    UnsupportedTopic,
    CannotCompleteTopic
}
