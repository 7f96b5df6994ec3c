/*
 * Describes a location as separate hierarchic designators for point of care, room, bed, facility,
 * building and floor, plus free-text status, type and description. All members are init-only and
 * are set through an object initializer, since there is no constructor.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class PersonLocation
{
    public HierarchicDesignator PointOfCare { get; init; }
    public HierarchicDesignator? Room { get; init; }
    public HierarchicDesignator? Bed { get; init; }
    public HierarchicDesignator? Facility { get; init; }
    public string? LocationStatus { get; init; }
    public string? PersonLocationType { get; init; }
    public HierarchicDesignator? Building { get; init; }
    public HierarchicDesignator? Floor { get; init; }
    public string? LocationDescription { get; init; }
    public EntityIdentifier? ComprehensiveLocationIdentifier { get; init; }
    public HierarchicDesignator? AssigningAuthorityForLocation { get; init; }
}
