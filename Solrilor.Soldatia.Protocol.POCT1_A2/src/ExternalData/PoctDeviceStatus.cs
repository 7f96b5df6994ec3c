/*
 * Snapshot of device status: condition, counts of new observations and events, and update times
 * per data kind. Every member is nullable, so unknown values stay null.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctDeviceStatus
{
    public ZonedDateTime? StatusDateTime { get; init; }
    public PoctDeviceStatusCondition? Condition { get; init; }
    public int? NewObservationsQty { get; init; }
    public int? NewEventsQty { get; init; }
    public ZonedDateTime? ObservationsUpdateDateTime { get; init; }
    public ZonedDateTime? EventsUpdateDateTime { get; init; }
    public ZonedDateTime? OperatorsUpdateDateTime { get; init; }
    public ZonedDateTime? PatientsUpdateDateTime { get; init; }
}
