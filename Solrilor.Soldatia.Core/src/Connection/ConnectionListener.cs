/*
 * Moves every configured device of one host through states held in concurrent dictionaries keyed
 * by Connection: starting, started (waiting for its DeviceFound event), connected and closing,
 * then a closed queue. UpdateState fills the opening queue, an opening loop starts each device,
 * device events move it to connected or closing, and a closing loop stops it. Start also polls
 * every 500 ms, builds a ConnectionCollection from the dictionaries and saves it through
 * IConnectionManagement when it changed. Keys compare by transport only, so one transport holds at
 * most one device per dictionary.
 */
using Solrilor.Soldatia.Core.Events;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Core.ProtocolManagement;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Core.Connection;

public class ConnectionListener
{
    private bool _running;
    private ConnectionCollection? _lastStatus;
    private CancellationTokenSource? _runningTokenSource;
    /// <summary>
    /// These queues are drained by the background loops: the closing loop closes one entry at a
    /// time, while the opening loop gives each entry its own task.
    /// </summary>
    private readonly ConcurrentQueue<Connection> _openingQueue = new();
    private readonly ConcurrentQueue<Connection> _closingQueue = new();
    /// <summary>
    /// The TryMove helpers move an entry between these state dictionaries by removing it from one
    /// and adding it to the next. They return true only when both steps succeed.
    /// </summary>
    private readonly ConcurrentDictionary<Connection, Device> _starting = new();
    private readonly ConcurrentDictionary<Connection, Device> _started = new();
    private readonly ConcurrentDictionary<Connection, Device> _connected = new();
    private readonly ConcurrentDictionary<Connection, Device> _closing = new();
    /// <summary>
    /// This queue holds connections whose device has stopped. The Start poll drains it into the
    /// Disconnected list of the next snapshot.
    /// </summary>
    private readonly ConcurrentQueue<Connection> _closed = new();
    private readonly ILogger _logger;
    private readonly string _hostName;
    private readonly IConnectionManagement _connectionManagement;

    public ConnectionListener(string hostName, IConnectionManagement connectionManagement, ILogger logger)
    {
        if (hostName == null)
        {
            ThrowHelper.ThrowArgumentNullException(nameof(hostName));
        }

        if (connectionManagement == null)
        {
            ThrowHelper.ThrowArgumentNullException(nameof(connectionManagement));
        }

        if (logger == null)
        {
            ThrowHelper.ThrowArgumentNullException(nameof(logger));
        }

        _hostName = hostName;
        _connectionManagement = connectionManagement;
        _logger = logger;
    }

    public bool IsRunning => _running;

    /// <summary>
    /// The returned task completes only after Stop clears _running, so a caller awaiting it waits
    /// for the listener's whole run.
    /// </summary>
    public async Task Start()
    {
        if (_running)
        {
            _logger.Warning("ConnectionListener already started");
            return;
        }

        _running = true;

        _runningTokenSource = new CancellationTokenSource();

        List<ConfigurationConnection> deviceConfigurations;
        try
        {
            deviceConfigurations = await _connectionManagement.LoadConfiguration(_hostName).ConfigureAwait(false);
        }
        catch
        {
            // Not started after all, so a later Start can try again.
            _running = false;
            throw;
        }
        // The configuration is applied before the loops start, so their first pass already finds
        // the opening queue filled.
        UpdateState(deviceConfigurations);

        _logger.Information("Starting looking for connections (Host: {host})", _hostName);

        // Both loops share the token that Stop cancels, and their tasks are not awaited.
        _ = Task.Run(async () => await RunOpeningLoop(_runningTokenSource.Token).ConfigureAwait(false));
        _ = Task.Run(async () => await RunClosingLoop(_runningTokenSource.Token).ConfigureAwait(false));

        while (_running)
        {
            var disconnected = new List<Connection>(_closed.Count);

            // Dequeuing here makes each closed connection appear in only one snapshot.
            while (!_closed.IsEmpty && _closed.TryDequeue(out Connection connection))
            {
                disconnected.Add(connection);
            }

            var currentStatus = new ConnectionCollection(_hostName, _connected.Keys.ToList(), disconnected, _started.Keys.ToList());

            // The first pass always saves, because Equals returns false for a null last status. A
            // closed connection causes two saves: one snapshot lists it as disconnected, and the
            // next one, with an empty Disconnected list, differs from it in count.
            if (!currentStatus.Equals(_lastStatus))
            {
                _lastStatus?.Disconnected.Clear();
                _lastStatus = currentStatus;

                try
                {
                    await _connectionManagement.SaveConfiguration(currentStatus).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    // _lastStatus was already replaced, so a state whose save failed is not saved
                    // again until something changes.
                    _logger.Error(e, "Cannot save configuration");
                }   
            }

            await Task.Delay(500).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Started and starting entries move to closing and are queued for the closing loop.
    /// DeviceFound calls this as soon as one device connects, so all the other candidates are
    /// stopped.
    /// </summary>
    public void StopWaitingForDevice()
    {
        // Keys returns a snapshot, so the Where clause can remove entries while it is being
        // enumerated. Only connections it actually moved are queued.
        foreach (var connection in _started.Keys.Where(TryMoveToClosingWhenStarted))
        {
            _closingQueue.Enqueue(connection);
        }

        foreach (var connection in _starting.Keys.Where(TryMoveToClosingWhenNotStarted))
        {
            _closingQueue.Enqueue(connection);
        }
    }

    /// <summary>
    /// Closes connected, started and starting devices in that order and awaits each one, bypassing
    /// the closing loop. It then clears both queues, cancels the loops and ends Start's poll.
    /// </summary>
    public async ValueTask Stop()
    {
        foreach (var connection in _connected.Keys.Where(TryMoveToClosing))
        {
            await TryClose(connection).ConfigureAwait(false);
        }

        foreach (var connection in _started.Keys.Where(TryMoveToClosingWhenStarted))
        {
            await TryClose(connection).ConfigureAwait(false);
        }

        foreach (var connection in _starting.Keys.Where(TryMoveToClosingWhenNotStarted))
        {
            await TryClose(connection).ConfigureAwait(false);
        }

        _openingQueue.Clear();
        _closingQueue.Clear();

        try
        {
            // Cancelling makes the loops' Task.Delay throw OperationCanceledException, which ends
            // them.
            _runningTokenSource?.Cancel();
        }
        catch (ObjectDisposedException) { }
        _runningTokenSource?.Dispose();

        _running = false;
    }

    /// <summary>
    /// Distinct lists a connection once even if it appears in both starting and started. The first
    /// list covers every connection that is starting, started or connected.
    /// </summary>
    public ConnectionStatus GetStatus()
    {
        var connecting = _starting.Keys.Concat(_started.Keys).Distinct().ToList();

        return new ConnectionStatus
        (
            connecting.Concat(_connected.Keys).ToList(),
            _connected.Keys,
            connecting,
            _running
        );
    }

    /// <summary>
    /// Connections absent from state are closed and new ones are queued for opening. A Device is
    /// built for every entry, but for a connection that is already tracked the existing device is
    /// kept and the new one is not stored.
    /// </summary>
    public void UpdateState(List<ConfigurationConnection> state)
    {
        var devices = state.ConvertAll(BuildDevice);
        ComputeConnectionState(devices);
    }

    public async Task SendMessageToDevice(Connection connection, ProtocolMessage message)
    {
        if (_connected.TryGetValue(connection, out var device))
        {
            await device.SendMessage(message).ConfigureAwait(false);
        }
        else
        {
            _logger.Warning("Message not sent. Device {connection} not connected", connection);
        }
    }

    private void ComputeConnectionState(List<(Connection connection, Device device)> state)
    {
        var toClose = GetDisconnectedConnections(state.ConvertAll(c => c.connection));

        foreach (var connection in toClose)
        {
            // Starting, started and connected are tried in that order, and the first dictionary
            // that holds the connection hands it to closing.
            if (TryMoveToClosingWhenNotStarted(connection)
                || TryMoveToClosingWhenStarted(connection)
                || TryMoveToClosing(connection))
            {
                _closingQueue.Enqueue(connection);
            }
        }

        foreach (var (connection, device) in state)
        {
            // The three checks skip tracked connections, and TryAdd still refuses if the same key
            // was added between those checks and the add.
            if (!_connected.ContainsKey(connection)
                && !_started.ContainsKey(connection)
                && !_starting.ContainsKey(connection)
                && _starting.TryAdd(connection, device))
            {
                _openingQueue.Enqueue(connection);
            }
        }
    }

    private (Connection connection, Device device) BuildDevice(ConfigurationConnection config)
    {
        var device = new Device(
            config.DeviceId,
            config.Protocol,
            config.Transport,
            _logger,
            config.DataChecker,
            config.Options);
        device.DeviceFound += DeviceFound;
        device.ConnectionClosed += DeviceInterrupted;

        // Connection equality uses Transport alone, so the transport's unique name decides which
        // dictionary entry the device maps to.
        var connection = new Connection(config.DeviceId, config.Protocol.Name, config.Transport.GetUniqueName(), config.ConnectOnTransportOpen);

        return (connection, device);
    }

    /// <summary>
    /// Matching uses both Transport and DeviceId, which is stricter than key equality. Example:
    /// tracked 3:P:COM1 and requested 4:P:COM1 do not match, so 3 is moved to closing, and
    /// ComputeConnectionState then finds no tracked key and adds 4 to starting.
    /// </summary>
    private Connection[] GetDisconnectedConnections(List<Connection> requestedConnections)
    {
        return _connected.Keys
            .Union(_starting.Keys)
            .Union(_started.Keys)
            .Where(s => !requestedConnections.Any(c => c.Transport == s.Transport && c.DeviceId == s.DeviceId))
            .ToArray();
    }

    private async Task RunOpeningLoop(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            if (_openingQueue.TryDequeue(out Connection connection))
            {
                // Each start runs on its own task without being awaited, so a slow device does not
                // hold back the next connection in the queue.
                _ = Task.Run(async () => await TryStart(connection), token).ConfigureAwait(false);
            }
            else
            {
                await Task.Delay(500, token).ConfigureAwait(false);
            }
        }
    }

    private async Task RunClosingLoop(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            if (_closingQueue.TryDequeue(out Connection connection))
            {
                // Closes are awaited one after another, so a slow Stop on one device delays the
                // rest of the queue.
                await TryClose(connection).ConfigureAwait(false);
            }
            else
            {
                await Task.Delay(500, token).ConfigureAwait(false);
            }
        }
    }

    /// <summary>
    /// With ConnectOnOpen, a successful start goes straight to connected; otherwise the device goes
    /// to started and waits for DeviceFound. The listed exception types send it to closing, and any
    /// other exception escapes into the discarded task.
    /// </summary>
    private async Task<bool> TryStart(Connection connection)
    {
        try
        {
            var device = _starting[connection];
            if (connection.ConnectOnOpen)
            {
                // The start is raced against the reconnect interval when reconnecting is enabled,
                // or 5000 ms otherwise. Losing the race throws, but the start that is still
                // running is not stopped.
                var timeout = device.Options.ReconnectOption!.Enabled ? Task.Delay(device.Options.ReconnectOption.Interval) : Task.Delay(5000);
                var opening = device.Start().AsTask();

                if (await Task.WhenAny(opening, timeout).ConfigureAwait(false) == timeout)
                {
                    throw new TimeoutException();
                }

                // WhenAny does not rethrow the start's exception, so a faulted start is checked
                // here and turned into an IOException that the catch filter accepts.
                if (opening.IsFaulted)
                {
                    throw new IOException();
                }

                return TryMoveToConnectedWhenStarting(connection);
            }

            await device.Start();
            return TryMoveToStarted(connection);
        }
        catch (Exception e) when (e is IOException or SocketException or ArgumentException or OperationCanceledException or TimeoutException or UnauthorizedAccessException)
        {
            RemoveDeviceOnStartingIssue(connection);
            return false;
        }
    }

    /// <summary>
    /// Returns true once the device has stopped and left closing. An IOException returns false and
    /// an InvalidOperationException returns true; both leave the entry in closing.
    /// </summary>
    private async ValueTask<bool> TryClose(Connection connection)
    {
        try
        {
            var device = _closing[connection];
            // The handlers are removed first, so events raised while the device stops no longer
            // reach this listener.
            device.DeviceFound -= DeviceFound;
            device.ConnectionClosed -= DeviceInterrupted;

            device.ClearTransportEvents();

            await device.Stop().ConfigureAwait(false);
            return TryMoveToClosed(connection);
        }
        catch (IOException)
        {
            return false;
        }
        catch (InvalidOperationException)
        {
            return true;
        }
    }

    /// <summary>
    /// Moves a lost device from connected, or from started if it never announced itself, to
    /// closing. The rebuilt key has no ConnectOnOpen flag, which does not matter because lookups
    /// compare only Transport.
    /// </summary>
    private void DeviceInterrupted(object? sender, ConnectionClosedEventArgs e)
    {
        var device = e.Device;
        device.DeviceFound -= DeviceFound;
        device.ConnectionClosed -= DeviceInterrupted;

        var connection = new Connection(device.DeviceId, device.Protocol.Name, device.UniqueName);

        if (TryMoveToClosing(connection) || TryMoveToClosingWhenStarted(connection))
        {
            _closingQueue.Enqueue(connection);
            _logger.Information("Device {connection} disconnected", connection);
        }
        else
        {
            _logger.Warning("Device {connection} cannot be closed", connection);
        }
    }

    private void DeviceFound(object? sender, DeviceFoundEventArgs e)
    {
        var device = e.Device;
        // Only DeviceFound is removed; ConnectionClosed stays attached so a later loss of this
        // device still reaches DeviceInterrupted.
        device.DeviceFound -= DeviceFound;

        var connection = new Connection(device.DeviceId, device.Protocol.Name, device.UniqueName);

        // A device started with ConnectOnOpen is already in connected, and that also counts as
        // success.
        if (_connected.ContainsKey(connection) || TryMoveToConnected(connection))
        {
            _logger.Information("Device {connection} connected", connection);

            StopWaitingForDevice();
        }
        else
        {
            _logger.Warning("Device {connection} cannot be connected", connection);
        }
    }

    /// <summary>
    /// Called after a failed start. It returns nothing; if the entry is no longer in starting, or
    /// closing already holds it, only a log line is written.
    /// </summary>
    private void RemoveDeviceOnStartingIssue(Connection connection)
    {
        if (TryMoveToClosingWhenNotStarted(connection))
        {
            _closingQueue.Enqueue(connection);
            _logger.Verbose("Device {connection} closing when not started properly", connection);
        }
        else
        {
            _logger.Verbose("Device {connection} cannot be closed when not started properly", connection);
        }
    }

    private bool TryMoveToClosing(Connection connection)
    {
        return _connected.TryRemove(connection, out var device)
               && _closing.TryAdd(connection, device);
    }

    private bool TryMoveToClosingWhenStarted(Connection connection)
    {
        return _started.TryRemove(connection, out var device)
               && _closing.TryAdd(connection, device);
    }

    private bool TryMoveToClosingWhenNotStarted(Connection connection)
    {
        return _starting.TryRemove(connection, out var device)
               && _closing.TryAdd(connection, device);
    }

    private bool TryMoveToStarted(Connection connection)
    {
        return _starting.TryRemove(connection, out var device)
            && _started.TryAdd(connection, device);
    }

    private bool TryMoveToConnectedWhenStarting(Connection connection)
    {
        return _starting.TryRemove(connection, out var device)
            && _connected.TryAdd(connection, device);
    }

    private bool TryMoveToConnected(Connection connection)
    {
        return _started.TryRemove(connection, out var device)
            && _connected.TryAdd(connection, device);
    }

    private bool TryMoveToClosed(Connection connection)
    {
        if (_closing.TryRemove(connection, out _))
        {
            _closed.Enqueue(connection);
            return true;
        }

        return false;
    }
}
