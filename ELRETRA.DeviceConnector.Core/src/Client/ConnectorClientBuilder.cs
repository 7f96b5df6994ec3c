using System;
using System.Net;
using System.Net.Http;
using ELRETRA.DeviceConnector.Core.Utils;

namespace ELRETRA.DeviceConnector.Core.Client
{
    /// <summary>
    /// Builds the client for one connect attempt: the server address and proxy from the config, and
    /// the connector's identity sent with every request.
    /// </summary>
    public static class ConnectorClientBuilder
    {
        public const string KeyHeader = "X-Connector-Key";
        public const string NameHeader = "X-Connector-Name";
        public const string IpHeader = "X-Connector-Ip";
        public const string MacHeader = "X-Connector-Mac";
        public const string PlatformHeader = "X-Connector-Platform";

        public static ConnectorClient Build(IPAddress localIp, Connector connector, ConnectorConfig config, IAuthorizationKeyProvider authorizationKeyProvider)
        {
            // The key is created (or read back) once, on the first connect.
            if (!authorizationKeyProvider.IsCreated)
            {
                authorizationKeyProvider.Initialize();
            }

            var handler = new HttpClientHandler();
            if (!string.IsNullOrEmpty(config.ProxyServerUrl))
            {
                handler.UseProxy = true;
                handler.Proxy = new WebProxy(config.ProxyServerUrl, false, null, new NetworkCredential(config.ProxyUsername, config.ProxyPassword));
            }

            var httpClient = new HttpClient(handler, disposeHandler: true);
            httpClient.DefaultRequestHeaders.Add(KeyHeader, authorizationKeyProvider.Token);
            // Escaped, as device names may hold characters a header cannot carry.
            httpClient.DefaultRequestHeaders.Add(NameHeader, Uri.EscapeDataString(connector.GenerateName()));
            httpClient.DefaultRequestHeaders.Add(IpHeader, localIp.ToString());
            httpClient.DefaultRequestHeaders.Add(MacHeader, NetworkUtils.GetPhysicalAddress(config.WebAPIUrl)?.ToString() ?? string.Empty);
            httpClient.DefaultRequestHeaders.Add(PlatformHeader, ConnectorPlatformIndentifier.Current);

            return new ConnectorClient(config.WebAPIUrl, httpClient);
        }
    }
}
