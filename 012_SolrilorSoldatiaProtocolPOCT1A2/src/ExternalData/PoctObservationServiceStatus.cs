namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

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
