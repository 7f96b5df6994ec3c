namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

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
