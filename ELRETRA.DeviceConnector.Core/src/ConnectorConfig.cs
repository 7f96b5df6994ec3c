/*
 * Settings for reaching the web API, optionally through an authenticated proxy; every value may be
 * null.
 */
namespace ELRETRA.DeviceConnector.Core
{
    public class ConnectorConfig
    {
        public string? WebAPIUrl { get; set; }

        public string? ProxyServerUrl { get; set; }

        public string? ProxyUsername { get; set; }

        public string? ProxyPassword { get; set; }
    }
}
