/*
 * Holds the settings for one device: its id, transport, protocol, options, an optional data
 * checker, and whether it counts as connected as soon as its transport opens. ConnectionListener
 * turns each one into a Device and a Connection key.
 */
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Checker;
using Solrilor.Soldatia.Core.TransportManagement;

namespace Solrilor.Soldatia.Core.Connection;
public class ConfigurationConnection
{
    public int DeviceId { get; }

    public IProtocol Protocol { get; }
    
    public ProtocolDataChecker? DataChecker { get; }

    public ITransport Transport { get; }

    public DeviceOptions Options { get; }

    public bool ConnectOnTransportOpen { get; }

    public ConfigurationConnection(int deviceId, ITransport transport, IProtocol protocol, DeviceOptions options, ProtocolDataChecker? dataChecker = null, bool connectOnTransportOpen = false)
    {
        DeviceId = deviceId;
        Protocol = protocol;
        Transport = transport;
        Options = options;
        DataChecker = dataChecker;
        ConnectOnTransportOpen = connectOnTransportOpen;
    }
}
