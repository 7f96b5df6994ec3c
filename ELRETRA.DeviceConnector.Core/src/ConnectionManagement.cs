/*
 * Loads this host's device connections from the server and reports their current state back to it.
 * LoadConfiguration sends a sync request carrying the host name, then builds one connection per
 * returned device through the injected factory, passing along the shared client and logger.
 * SaveConfiguration sends the connected, disconnected and searching devices in a single status
 * request. Before sending, it drops test comparers for devices that have only disconnected, and it
 * retries while a backup restore is in progress.
 */
using Solrilor.Soldatia.Core.Connection;

using System.Net;

using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.Logs;
using ELRETRA.DeviceConnector.Core.Utils.TestComparer;

namespace ELRETRA.DeviceConnector.Core
{
    class ConnectionManagement : IConnectionManagement
    {
        private readonly ConnectorClient _connectorClient;
        private readonly DeviceLogger _logger;

        private readonly IInstrumentFactory _instrumentFactory;

        /// <summary>
        /// Comparers kept between calls and keyed by device id; SaveConfiguration removes entries
        /// when their device disconnects.
        /// </summary>
        private readonly TestComparerCollection _testComparerCollection = new();

        public ConnectionManagement(ConnectorClient connectorClient, DeviceLogger logger, IInstrumentFactory instrumentFactory)
        {
            _logger = logger;
            _connectorClient = connectorClient;
            _instrumentFactory = instrumentFactory;
        }

        public async Task<List<ConfigurationConnection>> LoadConfiguration(string hostName)
        {
            var signal = new SyncConnectorRequest()
            {
                UniqueName = hostName
            };
            var connectedDevices = (await _connectorClient.PostSyncSignalAsync(signal)).ConnectedDevices;
            // ToList runs the factory for every device right away, so all connections exist before
            // the method returns.
            return connectedDevices.Select(x => _instrumentFactory.CreateConnection(x, _connectorClient, _logger)).ToList();
        }

        public async Task SaveConfiguration(ConnectionCollection connections)
        {
            var connectedDevices = connections.Connected.Select(x => new DeviceConnectionRequest()
            {
                Id = x.DeviceId,
                Connection = x.Transport
            }).ToArray();

            var disconnectedDevices = connections.Disconnected.Select(x => new DeviceConnectionRequest()
            {
                Id = x.DeviceId,
                Connection = x.Transport
            }).ToArray();

            // An id in both lists keeps its comparer: with connected {A} and disconnected {A, B},
            // only B is removed.
            var connectedIds = connectedDevices.Select(d =>  d.Id ).ToList();
            foreach (var item in disconnectedDevices.Select(d => d.Id).ToList()
                .Where(d => !connectedIds.Contains(d)))
            {
                _testComparerCollection.Remove(item);
            }

            var searching = connections.Searching.Select(x => new DeviceConnectionRequest()
            {
                Id = x.DeviceId,
                Connection = x.Transport
            }).ToArray();

            ConnectionsStatusRequest connectionsStatus = new ConnectionsStatusRequest()
            {
                ConnectorName = connections.HostUniqueName,
                ConnectedDevices = connectedDevices,
                DisconnectedDevices = disconnectedDevices,
                Searching = searching
            };

            bool configurationSaved = false;
            // Up to 60 attempts one second apart, about a minute of waiting during a restore;
            // after the last one the method returns without throwing and the status stays unsaved.
            int retryCount = 60;
            while (!configurationSaved && retryCount != 0)
            {
                // Only the two status codes below are handled; any other ApiException or other
                // exception leaves the loop and reaches the caller.
                try
                {
                    await _connectorClient.UpdateConnectionsAsync(connectionsStatus);
                    configurationSaved = true;
                }
                catch (ApiException ex) when (ex.StatusCode == (int)HttpStatusCode.Unauthorized)
                {
                    // An unauthorized reply is not retried: the error is logged and the loop ends
                    // without saving.
                    _logger.Error("Device Connector is not verified! Please, ask an TELROZO Link administrator for verification");
                    break;
                }
                catch (ApiException ex) when (ex.StatusCode == ConnectorService.BACKUP_IN_PROGRESS_CODE)
                {
                    _logger.Error("The system cannot be used because it is in the process of being restored from a backup. Wait until the process ends");
                    retryCount--;
                    await Task.Delay(1000);
                }
            }
        }
    }
}
