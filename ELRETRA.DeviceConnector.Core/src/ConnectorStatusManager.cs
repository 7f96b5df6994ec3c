/*
 * Keeps the connector's current status and replaces it under a lock with a fresh ConnectorStatus
 * on each change. The server methods (Disconnect, Outdate, Connect, Unauthorize) copy everything
 * except the server status. The device methods (BlockConnections, AllowConnections) set the device
 * status and empty all three lists. Update swaps in new lists and keeps both statuses. Readers of
 * CurrentStatus take no lock and get whichever snapshot was last assigned.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using ELRETRA.DeviceConnector.Core.Client;

namespace ELRETRA.DeviceConnector.Core;
    
public class ConnectorStatusManager
{
    /// <summary>
    /// Each method reads CurrentStatus and then assigns a new one. Without the lock, two concurrent
    /// changes could both start from the same old snapshot, and one change would be lost.
    /// </summary>
    private readonly object _lock = new();
    public ConnectorStatus CurrentStatus { get; private set; } = ConnectorStatus.Idle;
    
    /// <summary>
    /// A null argument becomes an empty list, so any list that is left out is cleared rather than
    /// kept. For example, Update(connectedDevices: x) leaves both the searching and disconnected
    /// lists empty. ToImmutableList copies each sequence at call time.
    /// </summary>
    public void Update(
        IEnumerable<SyncConnectorDevice>? searchingDevice = null , 
        IEnumerable<SyncConnectorDevice>? connectedDevices = null,
        IEnumerable<SyncConnectorDevice>? disconnectedDevices = null)
    {
        lock (_lock)
        {
            CurrentStatus = new ConnectorStatus(
                CurrentStatus.ServerStatus,
                CurrentStatus.DevicesStatus,
                searchingDevice?.ToImmutableList() ?? ImmutableList<SyncConnectorDevice>.Empty,
                connectedDevices?.ToImmutableList() ?? ImmutableList<SyncConnectorDevice>.Empty,
                disconnectedDevices?.ToImmutableList() ?? ImmutableList<SyncConnectorDevice>.Empty,
                CurrentStatus.ServerInstanceId);
        }
    }

    public void Disconnect()
    {
        lock (_lock)
        {
            CurrentStatus = new ConnectorStatus(
                ConnectorServerStatus.Disconnected,
                CurrentStatus.DevicesStatus,
                CurrentStatus.SearchingDevices, 
                CurrentStatus.ConnectedDevices,
                CurrentStatus.DisconnectedDevices, 
                CurrentStatus.ServerInstanceId);
        }
    }

    public void Outdate()
    {
        lock (_lock)
        {
            CurrentStatus = new ConnectorStatus(
                ConnectorServerStatus.Outdated,
                CurrentStatus.DevicesStatus,
                CurrentStatus.SearchingDevices, 
                CurrentStatus.ConnectedDevices,
                CurrentStatus.DisconnectedDevices, 
                CurrentStatus.ServerInstanceId);
        }
    }

    public void Connect()
    {
        lock (_lock)
        {
            CurrentStatus = new ConnectorStatus(
                ConnectorServerStatus.Connected,
                CurrentStatus.DevicesStatus,
                CurrentStatus.SearchingDevices, 
                CurrentStatus.ConnectedDevices,
                CurrentStatus.DisconnectedDevices, 
                CurrentStatus.ServerInstanceId);
        }
    }

    public void Unauthorize()
    {
        lock (_lock)
        {
            CurrentStatus = new ConnectorStatus(
                ConnectorServerStatus.Unauthorized,
                CurrentStatus.DevicesStatus,
                CurrentStatus.SearchingDevices, 
                CurrentStatus.ConnectedDevices,
                CurrentStatus.DisconnectedDevices, 
                CurrentStatus.ServerInstanceId);
        }
    }

    /// <summary>
    /// Clears all three device lists along with setting Blocked. The lists only refill through a
    /// later Update.
    /// </summary>
    public void BlockConnections()
    {
        lock (_lock)
        {
            CurrentStatus = new ConnectorStatus(
                CurrentStatus.ServerStatus,
                ConnectorDevicesStatus.Blocked, 
                ImmutableList<SyncConnectorDevice>.Empty,
                ImmutableList<SyncConnectorDevice>.Empty, 
                ImmutableList<SyncConnectorDevice>.Empty, 
                CurrentStatus.ServerInstanceId);
        }
    }

    /// <summary>
    /// Also empties the lists, so switching to Allowed starts with no devices until Update supplies
    /// them.
    /// </summary>
    public void AllowConnections()
    {
        lock (_lock)
        {
            CurrentStatus = new ConnectorStatus(
                CurrentStatus.ServerStatus,
                ConnectorDevicesStatus.Allowed,
                ImmutableList<SyncConnectorDevice>.Empty, 
                ImmutableList<SyncConnectorDevice>.Empty, 
                ImmutableList<SyncConnectorDevice>.Empty, 
                CurrentStatus.ServerInstanceId);
        }
    }
    
    /// <summary>
    /// This is the one change that edits the existing snapshot instead of replacing it. Before any
    /// other method has run, that snapshot is ConnectorStatus.Idle. The lock orders this against
    /// writers only: readers already holding the snapshot see the id change.
    /// </summary>
    public void UpdateServerInstanceId(string serverInstanceId)
    {
        lock (_lock)
        {
            CurrentStatus.UpdateServerInstanceId(serverInstanceId);
        }
    }
}
