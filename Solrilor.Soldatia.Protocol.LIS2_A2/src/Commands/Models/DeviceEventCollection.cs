/*
 * Wraps a device's events as the payload for the SaveEvents callback.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Command;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class DeviceEventCollection : CommandModelBase {
    public List<DeviceEvent>? Events { get; }
    /// <summary>
    /// Empty holds a null list rather than an empty one, so readers must null-check Events.
    /// </summary>
    public static DeviceEventCollection Empty { get; } = new(null);

    public DeviceEventCollection(List<DeviceEvent>? events) => Events = events;
}
