/*
 * Keeps one background reconnect loop per device in a synced list, and records each device whose
 * transport opens. UpdateAutoReconnectList first cancels loops for devices missing from the new
 * list. It then starts a task for each listed device that has no running loop and no connected
 * entry. Each loop retries Transport.Open at the configured interval until Open completes without
 * throwing. On success the connection joins the connected map. Both concurrent maps are keyed by
 * the transport's unique name, and each loop removes and disposes its own token source when it
 * ends.
 */
using System.Collections.Concurrent;
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.Logs;
using Solrilor.Soldatia.Core.Connection;
using System.Linq;

namespace ELRETRA.DeviceConnector.Core.AutoReconnection;

public class AutoReconnectionService
{
    private readonly IInstrumentFactory _instrumentFactory;
    private readonly ConnectorClient _client;
    private readonly DeviceLogger _logger;
    /// <summary>
    /// Devices whose reconnect loop succeeded; callers take them out through RemoveFromConnected.
    /// </summary>
    private readonly ConcurrentDictionary<string, ConfigurationConnection> _connectedDevices;
        
    /// <summary>
    /// One token source per running reconnect loop; the loop's finally block removes and disposes
    /// it.
    /// </summary>
    private readonly ConcurrentDictionary<string, CancellationTokenSource> _autoReconnectingDevices;

    public AutoReconnectionService(IInstrumentFactory instrumentFactory, ConnectorClient client,
        DeviceLogger logger)
    {
        _instrumentFactory = instrumentFactory;
        _client = client;
        _logger = logger;

        _connectedDevices = new ConcurrentDictionary<string, ConfigurationConnection>();
        _autoReconnectingDevices = new ConcurrentDictionary<string, CancellationTokenSource>();
    }

    /// <summary>
    /// Returns a snapshot list, so later changes to the map do not show in it.
    /// </summary>
    public List<ConfigurationConnection> GetConnected() => _connectedDevices.Values.ToList();

    public void RemoveFromConnected(List<ConfigurationConnection> deviceToRemove)
    {
        if (_connectedDevices.IsEmpty)
        {
            return;
        }
            
        foreach (var d in deviceToRemove)
        {
            // Names not present in the map are simply skipped.
            _connectedDevices.TryRemove(d.Transport.GetUniqueName(), out _);
        }
    }

    public void UpdateAutoReconnectList(List<SyncConnectedDevice> autoReconnectDevices)
    {
        // Cancellation runs before the empty check, so an empty list stops every running loop.
        var stoppedDevices = StopNotExistingDevices(autoReconnectDevices);

        if (autoReconnectDevices.Count == 0)
        {
            return;
        }
            
        var alreadyAutoConnecting = _autoReconnectingDevices
            .Where(x => !stoppedDevices.Contains(x.Key))
            .Select(x => x.Key)
            .ToList();

        // A device is started only if it has no running loop and is not already connected.
        foreach (var d in autoReconnectDevices.Where(x => !alreadyAutoConnecting.Contains(x.ConnectionUniqueName) && !_connectedDevices.ContainsKey(x.ConnectionUniqueName)))
        {
            var contextLogger = new AutoReconnectionContextLogger(_logger);
            var connection = _instrumentFactory.CreateConnection(d, _client, contextLogger);
                
            var cancellationTokenSource = new CancellationTokenSource();
            // TryAdd stops a second loop for the same name; if it loses, the unused source is
            // disposed.
            if (_autoReconnectingDevices.TryAdd(connection.Transport.GetUniqueName(), cancellationTokenSource))
            {
#pragma warning disable CS4014
                // Not awaited, so this method does not observe the task's completion or its
                // exceptions.
                Task.Run(async () => await ProcessAutoConnect(connection, contextLogger, cancellationTokenSource.Token));
#pragma warning restore CS4014
            }
            else
            {
                cancellationTokenSource.Dispose();
            }
        }
    }

    /// <summary>
    /// Cancels each running loop whose name is absent from the new list and returns those names;
    /// removal from the map is left to the loops themselves.
    /// </summary>
    private List<string> StopNotExistingDevices(List<SyncConnectedDevice> autoReconnectDevices)
    {
        if (_autoReconnectingDevices.IsEmpty)
        {
            return Enumerable.Empty<string>().ToList();
        }
            
        var uniqueNames = autoReconnectDevices.ConvertAll(x => x.ConnectionUniqueName);

        var stoppedDevices = _autoReconnectingDevices
            .Where(x => !uniqueNames.Contains(x.Key))
            .ToList();
            
        foreach (var d in stoppedDevices)
        {
            d.Value.Cancel();
        }

        return stoppedDevices.ConvertAll(x => x.Key);
    }

    private async Task ProcessAutoConnect(ConfigurationConnection connection, AutoReconnectionContextLogger contextLogger, CancellationToken token)
    {
        var connectionUniqueName = connection.Transport.GetUniqueName();
            
        try
        {
            // False when Open succeeds but the status reports not connected, or when a failure
            // occurs with reconnect disabled.
            if (!await TryConnect(connection, token))
            {
                return;
            }
                
            // If a connection is already stored under this name it is kept, and the context logger
            // is not switched.
            if (_connectedDevices.TryAdd(connectionUniqueName, connection))
            {
                _logger.Verbose("Automatic reconnected endpoint {0}", connectionUniqueName);
                contextLogger.SwitchToMain();
            }
        }
        finally
        {
            // Runs on success, failure or cancellation, so the name can be started again by a
            // later update.
            if (_autoReconnectingDevices.TryRemove(connectionUniqueName, out var cancellationTokenSource))
            {
                cancellationTokenSource.Dispose();
            }
        }
    }
        
    /// <summary>
    /// A false status after a successful Open is returned at once and is not retried.
    /// </summary>
    private async Task<bool> TryConnect(ConfigurationConnection connection, CancellationToken token)
    {
        while (true)
        {
            try
            {
                await connection.Transport.Open(token);
                return connection.Transport.GetConnectionStatus();
            }
            catch
            {
                _logger.Verbose("Cannot reconnect endpoint {0}", connection.Transport.GetUniqueName());
                    
                // Null options or disabled reconnect end the loop after the first failure; with an
                // Interval of 5 seconds, each failed attempt is followed by a 5-second wait.
                if (connection.Options?.ReconnectOption?.Enabled == true)
                {
                    // A cancelled token throws here, outside the catch, so the loop ends with an
                    // exception rather than returning false.
                    await Task.Delay(connection.Options.ReconnectOption.Interval, token);
                }
                else
                {
                    break;
                }
            }
        }

        return false;
    }
}
