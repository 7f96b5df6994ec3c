/*
 * Carries access-control settings as init-only, nullable values, so an unset setting stays null;
 * Methods is an immutable list of strings.
 */
using System.Collections.Immutable;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctAccessControl
{
    public ImmutableList<string>? Methods { get; init; }
    public string? Password { get; init; }
    public ZonedDateTime? ActiveDate { get; init; }
    public ZonedDateTime? ExpirationDate { get; init; }
    public string? PermissionLevel { get; init; }
    public string? StatAllowed { get; init; }
    public string? WebserverAllowed { get; init; }
}
