namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// SVC.status_cd: NRM and OVR. The host reads Urgent, which no code gives yet.
/// </summary>
public enum PoctObservationServiceStatus
{
    Normal,
    Urgent,
    Override,
    Unknown
}
