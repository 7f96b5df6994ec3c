/*
 * Carries an order's id and provider plus a group of universal service id fields, all optional
 * strings set only at initialization.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctOrder
{
    public string? Id { get; init; }
    public string? Provider { get; init; }

    public string? UniversalServiceId { get; init; }
    public string? UniversalServiceIdDN { get; init; }
    public string? UniversalServiceIdS { get; init; }
    public string? UniversalServiceIdSN { get; init; }
    public string? UniversalServiceIdSV { get; init; }
}
