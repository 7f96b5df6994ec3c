using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.Commands;
using ELRETRA.DeviceConnector.Core.Logs;
using ELRETRA.DeviceCore.Devices;
using ELRETRA.DeviceCore.Transport;
using ELRETRA.DeviceCore.Transport.Protocol;
using NodaTime;
using Serilog;
using Serilog.Core;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Protocol.ASTM;
using Solrilor.Soldatia.Protocol.Diaspect;
using Solrilor.Soldatia.Protocol.LIS2_A2;
using Solrilor.Soldatia.Protocol.POCT1_A2;

namespace ELRETRA.DeviceConnector.Core.Example;

/// <summary>
/// Runs one protocol library for one instrument on a TCP port and forwards what it reads to the
/// TELROZO Link server:
///   PROTOCOL PORT SERVER_URL DEVICE_ID CONNECTOR_NAME
/// PROTOCOL is astm, diaspect, lis2a2, hl7 or poct1a2; the instrument connects to 127.0.0.1:PORT.
/// Ctrl+C stops.
/// </summary>
public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        if (args.Length != 5 || !int.TryParse(args[1], out var port) || !int.TryParse(args[3], out var deviceId))
        {
            Console.WriteLine("Usage: astm|diaspect|lis2a2|hl7|poct1a2 PORT SERVER_URL DEVICE_ID CONNECTOR_NAME");
            return 1;
        }

        // The server knows the connector by the name header, as ConnectorClientBuilder sends it.
        var connectorName = args[4];
        var httpClient = new HttpClient();
        httpClient.DefaultRequestHeaders.Add(ConnectorClientBuilder.NameHeader, Uri.EscapeDataString(connectorName));
        var client = new ConnectorClient(args[2], httpClient);
        var logger = new DeviceLogger(new LoggerConfiguration().WriteTo.Console().CreateLogger(), new LoggingLevelSwitch());
        var zones = new TimezoneSource();

        // The capabilities are those of the device definition for the protocol, or all of the
        // protocol's where no definition names it.
        IProtocol? protocol = args[0] switch
        {
            "astm" => new Astm(AstmCommandsMapper.GetAstmCommands(new ProtocolDefinition(ProtocolType.ASTM).Capabilities, deviceId, client, connectorName, zones)),
            "diaspect" => new Diaspect(DiaspectCommandsMapper.GetDiaspectCommands(new ProtocolDefinition(ProtocolType.DIASPECT_TM).Capabilities, deviceId, client, zones)),
            "lis2a2" => new Lis2A2(Lis2A2CommandsMapper.GetLis2A2Commands(new ProtocolDefinition(ProtocolType.LIS2_A2).Capabilities, deviceId, client, connectorName, zones), logger),
            "hl7" => new Solrilor.Soldatia.Protocol.HL7.HL7(connectorName, connectorName,
                HL7CommandsMapper.GetHL7Commands(deviceId, new His().Transports[TransportType.TcpClient].Protocol.Capabilities, client),
                logger, SystemClock.Instance, zones.GetZoneOrDefault(deviceId)),
            "poct1a2" => new Poct1A2(Poct1A2CommandsMapper.GetPoct1A2Commands(new QuoLab().Transports[TransportType.Tcp].Protocol.Capabilities, deviceId, client, connectorName, zones)),
            _ => null
        };
        if (protocol == null)
        {
            Console.WriteLine($"Unknown protocol {args[0]}");
            return 1;
        }

        var device = new Device(deviceId, protocol, new TcpListenerTransport(port), logger);
        var stop = new TaskCompletionSource();
        Console.CancelKeyPress += (_, e) =>
        {
            e.Cancel = true;
            stop.TrySetResult();
        };
        Console.WriteLine($"{protocol.Name}: waiting for the instrument on 127.0.0.1:{port}; Ctrl+C stops");
        _ = device.Start();
        await stop.Task;
        await device.Stop();
        return 0;
    }
}
