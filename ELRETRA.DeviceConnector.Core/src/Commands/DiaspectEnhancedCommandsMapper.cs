/*
 * Maps Diaspect Enhanced device commands to server calls for patient results, QC results and
 * device info, and answers the device's requests for the current time and its configuration. Each
 * handler is passed through protocolCapabilities.GetFilteredCapability. The handlers share no
 * state beyond the client, the connector name and the zone source. The configuration handler turns
 * the server's key/value settings into a typed Config and fills in defaults for anything missing
 * or unparsable.
 */
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceCore.Transport.Protocol;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;
using NodaTime;

namespace ELRETRA.DeviceConnector.Core.Commands;

public static class DiaspectEnhancedCommandsMapper
{
    public static DiaspectEnhancedCommands GetDiaspectEnhancedCommands(
        ProtocolCapabilities protocolCapabilities,
        int deviceIdOuter,
        ConnectorClient client,
        string connectorName,
        TimezoneSource timezoneSource)
    {
        // A QC result gets the instrument flag "N" when it passed and "F" otherwise. A missing
        // DateTime is saved as the default OffsetDateTime. The device-info handler stores the
        // serial number as given, does no test seeding and has no catch, so a failing save
        // propagates to the command.
        return new DiaspectEnhancedCommands(
            deviceIdOuter,
            protocolCapabilities.GetFilteredCapability(new DiaspectEnhancedCommandDefinitions.SaveTestCommand(async (deviceId, x) =>
                await client.SaveResultAsync(deviceId, new TestValue
                {
                    DiaspectEnhancedValue = new DiaspectValue
                    {
                        HemoglobinGDL = x.HemoglobinGdl,
                        HemoglobinGL = x.HemoglobinGl,
                        HemoglobinMOL = x.HemoglobinMMol,
                    },
                    CompleteTestDate = x.DateTime?.ToOffsetDateTime() ?? default,
                }))),
            protocolCapabilities.GetFilteredCapability(new DiaspectEnhancedCommandDefinitions.SaveQCCommand(async (deviceId, x) =>
                await client.SaveQCResultAsync(deviceId, new QCTestValueRequest
                {
                    DiaspectEnhanced = new DiaspectValue
                    {
                        HemoglobinGDL = x.HemoglobinGdl,
                        HemoglobinGL = x.HemoglobinGl,
                        HemoglobinMOL = x.HemoglobinMMol,
                        InstrumentFlag = x.QCPassed ? "N" : "F",
                    },
                    CompleteTestDate = x.DateTime?.ToOffsetDateTime() ?? default,
                }))),
            protocolCapabilities.GetFilteredCapability(new DiaspectEnhancedCommandDefinitions.SaveDeviceInfo(async (deviceId, x) =>
            {
                var request = new DeviceInfoRequest
                {
                    ConnectorName = connectorName,
                    SerialNumber = x.SerialNumber,
                };
                await client.SaveDeviceInfoAsync(deviceId, request);
            })),
            protocolCapabilities.GetFilteredCapability(new DiaspectEnhancedCommandDefinitions.LoadCurrentDateTimeCommand(() => SystemClock.Instance.GetCurrentInstant().InZone(timezoneSource.GetZoneOrDefault(deviceIdOuter)))),
            protocolCapabilities.GetFilteredCapability(new DiaspectEnhancedCommandDefinitions.LoadConfigCommand(async deviceId =>
            {
                // Each TryGetValue leaves its variable null when the key is absent, and the Config
                // arguments below then fall back field by field.
                var result = await client.GetConfigurationAsync(deviceId);
                result.Configuration.TryGetValue("bt_enabled", out var btEnabled);
                result.Configuration.TryGetValue("date_fmt", out var dateFormat);
                result.Configuration.TryGetValue("time_fmt", out var timeFormat);
                result.Configuration.TryGetValue("hct_enabled", out var hctEnabled);
                result.Configuration.TryGetValue("unit", out var unit);
                result.Configuration.TryGetValue("qc_mode", out var qcMode);
                result.Configuration.TryGetValue("qc_levels", out var qcLevels);
                result.Configuration.TryGetValue("qc_warn_minutes", out var qcWarnMinutes);
                result.Configuration.TryGetValue("qc_prewarn_minutes", out var qcPreWarnMinutes);
                result.Configuration.TryGetValue("qc_warn_count", out var qcWarnCount);
                result.Configuration.TryGetValue("qc_prewarn_count", out var qcPreWarnCount);
                result.Configuration.TryGetValue("qc_days", out var qcDays);
                result.Configuration.TryGetValue("qc_hour", out var qcHour);

                // The defaults are unit "g/dL", date format "DD-MM-YYYY", time format "24h" and QC
                // mode "Off", with levels, days and hour empty. The two booleans are true unless
                // the value is exactly "0", so a missing key or "false" enables them. Minutes and
                // counts are parsed as ushort, and an absent, non-numeric or out-of-range value
                // such as "-1" or "70000" becomes 0.
                return new Config(
                    unit ?? "g/dL",
                    dateFormat ?? "DD-MM-YYYY",
                    timeFormat ?? "24h",
                    hctEnabled != "0",
                    btEnabled != "0",
                    qcMode ?? "Off",
                    qcLevels ?? string.Empty, ushort.TryParse(qcWarnMinutes, out var tqcWarnMinutes) ? tqcWarnMinutes : (ushort)0,
                    ushort.TryParse(qcPreWarnMinutes, out var tqcPreWarnMinutes) ? tqcPreWarnMinutes : (ushort)0,
                    ushort.TryParse(qcWarnCount, out var tqcWarnCount) ? tqcWarnCount : (ushort)0,
                    ushort.TryParse(qcPreWarnCount, out var tqcPreWarnCount) ? tqcPreWarnCount : (ushort)0,
                    qcDays ?? string.Empty,
                    qcHour ?? string.Empty);
            })));
    }
}
