/*
 * Formats endpoint strings for display: only Bluetooth endpoints change, and other transports and
 * null or empty input come back as given.
 */
using ELRETRA.DeviceCore.Transport;

namespace ELRETRA.DeviceCore.Common;

public static class EndpointPrettifier
{
    public static string PrettifyEndpoint(this string endpoint, TransportType transportType)
    {
        if (string.IsNullOrEmpty(endpoint))
        {
            return endpoint;
        }
        return transportType switch
        {
            TransportType.Ble => PrettifyBluetooth(endpoint),
            _ => endpoint
        };
    }

    private static string PrettifyBluetooth(string endpoint)
    {
        if (endpoint.Length > 12)
        {
            endpoint = endpoint[^12..];
        }
        // Example: "0x001a7dda7113" is cut to "001a7dda7113" and yields "00:1A:7D:DA:71:13"; a
        // shorter odd-length input ends with a one-character group.
        return string.Join(':', endpoint.ToUpper().Chunk(2).Select(r => string.Concat(r)));
    }
}
