/*
 * Maps Diaspect device commands to server calls: a hemoglobin result is saved in three units, and
 * the device is given the current date-time in its configured zone.
 */
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceCore.Transport.Protocol;
using Solrilor.Soldatia.Protocol.Diaspect.Commands;
using Solrilor.Soldatia.Protocol.Diaspect.Commands.Models;
using NodaTime;

namespace ELRETRA.DeviceConnector.Core.Commands;

public static class DiaspectCommandsMapper
{
    public static DiaspectCommands GetDiaspectCommands(
        ProtocolCapabilities protocolCapabilities,
        int deviceIdOuter,
        ConnectorClient client,
        TimezoneSource timezoneSource)
    {
        // A missing LocalDateTime is saved as the default OffsetDateTime. The current time comes
        // from SystemClock.Instance, not from an injected clock, and is placed in the device's
        // zone or the zone source's default.
        return new DiaspectCommands(
            deviceIdOuter,
            protocolCapabilities.GetFilteredCapability(new DiaspectCommandDefinitions.SaveResultCommand(async (deviceId, x) => await client.SaveResultAsync(deviceId, new TestValue
            {
                DiaspectValue = new DiaspectValue
                {
                    HemoglobinGDL = x.HemoglobinGdl,
                    HemoglobinGL = x.HemoglobinGl,
                    HemoglobinMOL = x.HemoglobinMMol,
                },
                CompleteTestDate = x.LocalDateTime?.ToOffsetDateTime() ?? default,
            }))),
            protocolCapabilities.GetFilteredCapability(new DiaspectCommandDefinitions.LoadCurrentDateTimeCommand(() => SystemClock.Instance.GetCurrentInstant().InZone(timezoneSource.GetZoneOrDefault(deviceIdOuter)))));
    }
}
