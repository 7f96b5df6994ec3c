/*
 * Describes a patient as init-only optional properties: id, name parts, a NodaTime LocalDate birth
 * date with no time or zone, location and gender. Weight and height are each stored as a string
 * beside a separate unit string.
 */
#region using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

using NodaTime;

#endregion

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctPatient
{
    #region Public Properties

    public string? PID { get; init; }
    public string? Name { get; init; }
    public string? GivenName { get; init; }
    public string? MiddleName { get; init; }
    public string? FamilyName { get; init; }
    public LocalDate? BirthDate { get; init; }
    public string? Location { get; init; }
    public string? Gender { get; init; }

    public string? Weight { get; init; }
    public string? WeightUnit { get; init; }
    public string? Height { get; init; }
    public string? HeightUnit { get; init; }

    #endregion
}
