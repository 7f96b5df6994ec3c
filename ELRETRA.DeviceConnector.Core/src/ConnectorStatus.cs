/*
 * Holds one snapshot of the connector: the server status, the device status, three device lists
 * and a server instance id. Everything is fixed by the constructor except ServerInstanceId, which
 * UpdateServerInstanceId changes on the same object. Every holder of that object, including the
 * shared Idle instance, therefore sees the new id.
 */
using System.Collections.Immutable;
using ELRETRA.DeviceConnector.Core.Client;

namespace ELRETRA.DeviceConnector.Core;

public class ConnectorStatus
{
    public ConnectorStatus(
        ConnectorServerStatus serverStatus, ConnectorDevicesStatus devicesStatus,
        ImmutableList<SyncConnectorDevice> searchingDevices,
        ImmutableList<SyncConnectorDevice> connectedDevices,
        ImmutableList<SyncConnectorDevice> disconnectedDevices, string serverInstanceId)
    {
        ServerStatus = serverStatus;
        DevicesStatus = devicesStatus;
        SearchingDevices = searchingDevices;
        ConnectedDevices = connectedDevices;
        DisconnectedDevices = disconnectedDevices;
        ServerInstanceId = serverInstanceId;
    }

    public ConnectorServerStatus ServerStatus { get; }
    public ConnectorDevicesStatus DevicesStatus { get; }

    /// <summary>
    /// Builds a new list on each read, in the order searching, connected, then disconnected. For
    /// example, lists of 2, 1 and 0 devices give 3 items. A device present in two lists appears
    /// twice.
    /// </summary>
    public ImmutableList<SyncConnectorDevice> AllConnections => SearchingDevices.AddRange(ConnectedDevices)
        .AddRange(DisconnectedDevices);

    public ImmutableList<SyncConnectorDevice> SearchingDevices { get; }
    public ImmutableList<SyncConnectorDevice> ConnectedDevices { get; }
    public ImmutableList<SyncConnectorDevice> DisconnectedDevices { get; }
    public string ServerInstanceId { get; private set; }

    /// <summary>
    /// A single static instance that is shared by every caller that starts from Idle.
    /// </summary>
    public static ConnectorStatus Idle { get; } = new(ConnectorServerStatus.None, ConnectorDevicesStatus.None,
        ImmutableList<SyncConnectorDevice>.Empty, ImmutableList<SyncConnectorDevice>.Empty,
        ImmutableList<SyncConnectorDevice>.Empty, string.Empty);

    public void UpdateServerInstanceId(string serverInstanceId)
    {
        ServerInstanceId = serverInstanceId;
    }
}
