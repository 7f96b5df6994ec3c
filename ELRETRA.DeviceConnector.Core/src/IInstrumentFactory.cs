/*
 * Builds device objects from sync records: a ConfigurationConnection for a connected device and a
 * SearchedDevice for a search, each given a client and logger.
 */
using ELRETRA.DeviceConnector.Core.Client;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Connection;

namespace ELRETRA.DeviceConnector.Core;

public interface IInstrumentFactory
{
    public ConfigurationConnection CreateConnection(SyncConnectedDevice device, ConnectorClient client, ILogger logger);

    public SearchedDevice CreateSearch(SyncSearchDevice search, ConnectorClient client, ILogger logger);
}
