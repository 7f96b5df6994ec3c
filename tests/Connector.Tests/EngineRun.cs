/*
 * Starts the TelrozoLinkServer app on a loopback port, with its state read from a JSON file in a
 * fresh temp directory. It then runs real ConnectorService instances against that server. Each
 * service gets its own logger level switch, time-zone source and a factory that puts Diaspect
 * devices on LoopbackTransport objects. Tests watch the server's /stub/received record and each
 * service's status through Until, which retries a probe every 200 ms until the probe yields a
 * non-null value. Disposal closes every started service and only then stops and disposes the
 * server.
 */
using System.Collections.Concurrent;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.Commands;
using ELRETRA.DeviceConnector.Core.Logs;
using Serilog;
using Serilog.Core;
using Solrilor.Soldatia.Core.Connection;
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Protocol.Diaspect;
using Solrilor.Soldatia.Tests.Support;

namespace ELRETRA.DeviceConnector.Core.Tests;

/// <summary>
/// The real ConnectorService run against the server stand-in on a free loopback port. Devices are
/// Diaspect instruments (the real protocol and mapper) on loopback transports.
/// </summary>
public sealed class EngineRun : IAsyncDisposable
{
    private readonly WebApplication _server;
    /// <summary>
    /// Holds every service StartConnector creates, so DisposeAsync can close each one.
    /// </summary>
    private readonly List<ConnectorService> _services = new();

    private EngineRun(WebApplication server, string url)
    {
        _server = server;
        Url = url;
    }

    public string Url { get; }

    public HttpClient Http { get; } = new();

    /// <summary>
    /// The server's state, for what an administrator changes there (e.g. ending a backup restore).
    /// </summary>
    public TelrozoLinkServer.ServerState State => _server.Services.GetRequiredService<TelrozoLinkServer.ServerState>();

    public static async Task<EngineRun> StartServer(string stateJson)
    {
        // A new temp directory per run gives every run its own state file.
        var statePath = Path.Combine(Directory.CreateTempSubdirectory().FullName, "state.json");
        await File.WriteAllTextAsync(statePath, stateJson);
        // Port 0 lets the server bind any free port; the address it actually got is read back from
        // server.Urls after StartAsync.
        var server = TelrozoLinkServer.LinkServer.Create(new[] { "--urls", "http://127.0.0.1:0", "--state", statePath });
        await server.StartAsync();
        return new EngineRun(server, server.Urls.First());
    }

    public Connection StartConnector(string name, string version = "1.0.0", string? logDirectory = null)
    {
        // With no directory given, each connection logs into its own new temp directory.
        var connection = new Connection(logDirectory ?? Directory.CreateTempSubdirectory().FullName);
        var service = new ConnectorService(new KeyProvider(), connection.Factory, connection.Zones, connection.Logger,
            new Version(version), new LogsUploader(connection));
        _services.Add(service);
        service.AllowConnections();
        service.Run(new ConnectorConfig { WebAPIUrl = Url }, new NamedConnector(name));
        // Service is set only after Run returns, so UntilStatus can be used only once
        // StartConnector has returned.
        connection.Service = service;
        return connection;
    }

    public async Task<JsonObject> Received() => (await Http.GetFromJsonAsync<JsonObject>(Url + "/stub/received"))!;

    /// <summary>
    /// The probe signals "not yet" by returning null. With the default 30 seconds and 200 ms pauses
    /// that is at most about 150 tries plus the probes' own time. The deadline is checked after
    /// each probe, so a value found just after the deadline still counts; otherwise
    /// TimeoutException is thrown.
    /// </summary>
    public static async Task<T> Until<T>(Func<Task<T?>> probe, int seconds = 30)
    {
        var deadline = DateTime.UtcNow.AddSeconds(seconds);
        while (true)
        {
            if (await probe() is { } value)
            {
                return value;
            }

            if (DateTime.UtcNow > deadline)
            {
                throw new TimeoutException("Condition not reached in time");
            }

            await Task.Delay(200);
        }
    }

    public async ValueTask DisposeAsync()
    {
        foreach (var service in _services)
        {
            service.Close();
        }

        await _server.StopAsync();
        await _server.DisposeAsync();
    }

    /// <summary>
    /// One connector's side: its service, logger settings, time zones and devices.
    /// </summary>
    public class Connection : ILogDirectorySource
    {
        private readonly string _logDirectory;

        public Connection(string logDirectory)
        {
            _logDirectory = logDirectory;
            // The same switch drives the Serilog logger and is handed to DeviceLogger, so tests
            // can read the level the service applied from LevelSwitch.MinimumLevel.
            Logger = new DeviceLogger(new LoggerConfiguration().MinimumLevel.ControlledBy(LevelSwitch).CreateLogger(), LevelSwitch);
            // The factory shares this Zones instance, so the zone set for a device is the one
            // given to its mapped Diaspect commands.
            Factory = new InstrumentFactory(Zones);
        }

        public ConnectorService Service { get; set; } = null!;
        public LoggingLevelSwitch LevelSwitch { get; } = new();
        public DeviceLogger Logger { get; }
        public TimezoneSource Zones { get; } = new();
        public InstrumentFactory Factory { get; }

        public string GetLogDirectory() => _logDirectory;

        public Task<ConnectorStatus> UntilStatus(ConnectorServerStatus status)
            => Until(() => Task.FromResult(Service.GetStatus() is { } s && s.ServerStatus == status ? s : null));
    }

    /// <summary>
    /// Diaspect devices on loopback transports named by the server's connection unique name.
    /// </summary>
    public class InstrumentFactory(TimezoneSource zones) : IInstrumentFactory
    {
        /// <summary>
        /// A concurrent bag, because transports are added when connections are created while Opened
        /// reads the bag from test code.
        /// </summary>
        private readonly ConcurrentBag<LoopbackTransport> _transports = new();

        public ConfigurationConnection CreateConnection(SyncConnectedDevice device, ConnectorClient client, Solrilor.Soldatia.Core.ILogger logger)
        {
            // The transport takes the connection's unique name, e.g. "COM7", which is what Opened
            // searches by.
            var transport = new LoopbackTransport(device.ConnectionUniqueName);
            _transports.Add(transport);
            var commands = DiaspectCommandsMapper.GetDiaspectCommands(device.Transport.Protocol.Capabilities, device.DeviceId, client, zones);
            return new ConfigurationConnection(device.DeviceId, transport, new Diaspect(commands), new DeviceOptions(false));
        }

        public SearchedDevice CreateSearch(SyncSearchDevice search, ConnectorClient client, Solrilor.Soldatia.Core.ILogger logger)
            => throw new PlatformNotSupportedException();

        /// <summary>
        /// The transport the listener opened for the name.
        /// </summary>
        public Task<LoopbackTransport> Opened(string name)
            => Until(() => Task.FromResult(_transports.FirstOrDefault(t => t.Name == name && t.GetConnectionStatus())));
    }

    private class KeyProvider : IAuthorizationKeyProvider
    {
        public string Token { get; private set; } = null!;
        public bool IsCreated { get; private set; }

        /// <summary>
        /// Every connector gets a new random GUID as its token.
        /// </summary>
        public void Initialize() => (Token, IsCreated) = (Guid.NewGuid().ToString(), true);
    }

    private class NamedConnector(string name) : Connector
    {
        public override string GenerateName() => name;
    }

    private class Version(string version) : IConnectorVersion
    {
        string IConnectorVersion.Version => version;
    }
}
