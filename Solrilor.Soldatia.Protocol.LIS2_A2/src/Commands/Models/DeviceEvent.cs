/*
 * Holds one immutable device event: its code, its message and the zoned date and time it carries.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class DeviceEvent {
    public string Code { get; }
    public string Message { get; }
    public ZonedDateTime DateTime { get; }

    public DeviceEvent(string code, string message, ZonedDateTime dateTime) {
        Code = code;
        Message = message;
        DateTime = dateTime;
    }
}
