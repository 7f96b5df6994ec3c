namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// SVC.reason_cd: RES, EDT or a new observation.
/// </summary>
public enum PoctObservationServiceReason
{
    New,
    Resend,
    Edited
}
