/*
 * Runs three end-to-end scenarios through EngineRun. The first is a verified connector with one
 * Diaspect device on COM7, a pending log request and a server-side log level and zone. The second
 * is an unverified connector next to an outdated one, and the third a connector started while a
 * backup restore is in progress. Each test seeds the server with a JSON state, then polls either
 * the connector's status or what the server recorded.
 */
using System.Text;
using Serilog.Events;
using Xunit;

namespace ELRETRA.DeviceConnector.Core.Tests;

/// <summary>
/// The connector engine against the server stand-in: authorisation, device sync, results, logs and
/// server settings.
/// </summary>
public class EngineTests
{
    /// <summary>
    /// One connected-device entry, device 7 on COM7, spliced into the state JSON in place of
    /// DEVICE.
    /// </summary>
    private const string DiaspectOnCom7 = """
        {"deviceId":7,"connectionUniqueName":"COM7","transport":{"type":"Serial","typeName":"Serial","protocol":{"type":"DIASPECT_TM"},"configuration":{}}}
        """;

    [Fact]
    public async Task A_verified_connector_connects_its_devices_forwards_results_and_logs_and_applies_server_settings()
    {
        // Device 7 gets the Asia/Tokyo zone and a Debug log level, both checked at the end.
        await using var run = await EngineRun.StartServer("""
            {"requiredVersion":"1.0.0",
             "connectors":[{"name":"ward-3","verified":true,"logLevel":"Debug","zones":{"7":"Asia/Tokyo"},
                            "logsRequests":[{"userId":4,"connectorName":"ward-3","dateFrom":"2024-01-03"}],
                            "connectedDevices":[DEVICE]}],
             "devices":{"7":{"name":"Diaspect 7","deviceType":"DiaSpect"}}}
            """.Replace("DEVICE", DiaspectOnCom7));
        var logs = Directory.CreateTempSubdirectory().FullName;
        // The file's name matches the day in the log request, so it is the one entry expected in
        // the uploaded archive.
        await File.WriteAllTextAsync(Path.Combine(logs, "telrozo-link-connector-20240103.log"), "log line");
        var connector = run.StartConnector("ward-3", logDirectory: logs);

        await connector.UntilStatus(ConnectorServerStatus.Connected);
        var device = await connector.Factory.Opened("COM7");
        // Diaspect frame: four CRs, then length-prefixed parts, ending in LF.
        device.DeviceWrites(Encoding.ASCII.GetBytes("\r\r\r\rID,\u000501234\u0006,00081\n"));

        // Waits until the server has recorded exactly one result; SingleOrDefault yields null
        // while there are none.
        var result = await EngineRun.Until(async () => (await run.Received())["results"]?.AsArray().SingleOrDefault());
        Assert.Equal(7, (int)result!["deviceId"]!);
        // +09:00 is Asia/Tokyo's UTC offset, showing the zone assigned to device 7 was applied to
        // the test date.
        Assert.EndsWith("+09:00", (string)result["value"]!["completeTestDate"]!);
        Assert.NotNull(result["value"]!["diaspectValue"]);

        // Takes the latest report that lists a device, since reports recorded earlier may list
        // none.
        var reported = await EngineRun.Until(async () => (await run.Received())["connections"]?.AsArray()
            .LastOrDefault(c => c!["connectedDevices"]!.AsArray().Count > 0));
        Assert.Equal("COM7", (string)reported!["connectedDevices"]![0]!["connection"]!);
        var status = await EngineRun.Until(() => Task.FromResult(connector.Service.GetStatus().ConnectedDevices.IsEmpty ? null : connector.Service.GetStatus()));
        // The device name comes from the server's devices map, not from the connection entry.
        Assert.Equal("Diaspect 7", status.ConnectedDevices.Single().DeviceName);

        var upload = await EngineRun.Until(async () => (await run.Received())["logs"]?.AsArray().SingleOrDefault());
        // The archive name is built from the connector name and the requested day; the user id
        // arrives as text.
        Assert.Equal(("4", "ward-3-connector-logs-20240103.zip"), ((string)upload!["userId"]!, (string)upload["fileName"]!));
        Assert.Equal("telrozo-link-connector-20240103.log", (string)upload["entries"]!.AsArray().Single()!);

        Assert.Equal(LogEventLevel.Debug, connector.LevelSwitch.MinimumLevel);
        Assert.Equal("Asia/Tokyo", connector.Zones.GetZoneOrDefault(7).Id);
    }

    [Fact]
    public async Task An_unverified_connector_is_unauthorized_and_one_of_another_version_outdated()
    {
        // "new-tablet" is not among the server's connectors, so it is unauthorized; "old" is
        // verified but reports 2.0 against the required 2.1, so it is outdated.
        await using var run = await EngineRun.StartServer("""{"requiredVersion":"2.1","connectors":[{"name":"old","verified":true}]}""");

        var unverified = run.StartConnector("new-tablet", "2.1");
        var outdated = run.StartConnector("old", "2.0");

        await unverified.UntilStatus(ConnectorServerStatus.Unauthorized);
        await outdated.UntilStatus(ConnectorServerStatus.Outdated);
    }

    [Fact]
    public async Task During_a_backup_restore_the_connector_is_disconnected_and_connects_when_it_ends()
    {
        await using var run = await EngineRun.StartServer("""{"backupInProgress":true,"connectors":[{"name":"ward-1","verified":true}]}""");

        var connector = run.StartConnector("ward-1");
        await connector.UntilStatus(ConnectorServerStatus.Disconnected);
        // Changes the state in the running server, as an administrator ending the restore would;
        // the connector must then reach Connected on its own.
        run.State.BackupInProgress = false;

        await connector.UntilStatus(ConnectorServerStatus.Connected);
    }
}
