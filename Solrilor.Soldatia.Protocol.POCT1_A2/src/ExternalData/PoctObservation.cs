/*
 * Describes one observation result. Value and QualitativeValue stay as unparsed text, while the
 * critical and normal range limits are nullable decimals, each range with its own unit string, so
 * a missing limit stays null.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// Represents an Observation result
/// </summary>
public class PoctObservation
{
    public string ObservationId { get; init; }
    public string ObservationIdSN { get; init; }
    public string ObservationIdDN { get; init; }
    public string Value { get; init; }
    public string Unit { get; init; }
    public string QualitativeValue { get; init; }
    public string Interpretation { get; init; }
    public string Method { get; init; }
    public string Status { get; init; }
    public decimal? CriticalLowLimit { get; init; }
    public decimal? CriticalHighLimit { get; init; }
    public string CriticalLimitUnit { get; init; }
    public decimal? NormalLowLimit { get; init; }
    public decimal? NormalHighLimit { get; init; }
    public string NormalLimitUnit { get; init; }
    public string[] Comments { get; init; }
}
