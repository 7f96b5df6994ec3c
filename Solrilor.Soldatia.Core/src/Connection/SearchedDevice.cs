using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Checker;
using Solrilor.Soldatia.Core.TransportManagement;

namespace Solrilor.Soldatia.Core.Connection;

/// <summary>
/// A device being searched for: each transport the search offers becomes one
/// <see cref="ConfigurationConnection"/> with this id, protocol, checker and options.
/// </summary>
public class SearchedDevice
{
    public int DeviceId { get; }

    public IProtocol Protocol { get; }

    public ITransportSearch TransportSearch { get; }

    /// <summary>
    /// Null when no checker is configured.
    /// </summary>
    public ProtocolDataChecker? DataChecker { get; }

    public DeviceOptions Options { get; }

    public SearchedDevice(int deviceId, IProtocol protocol, ITransportSearch transportSearch, ProtocolDataChecker? dataChecker, DeviceOptions options)
    {
        DeviceId = deviceId;
        Protocol = protocol;
        TransportSearch = transportSearch;
        DataChecker = dataChecker;
        Options = options;
    }
}
