namespace Solrilor.Soldatia.Core.Options;

/// <summary>
/// Device options
/// </summary>
public class DeviceOptions
{
    /// <summary>
    /// Send hello <see cref="IProtocol.Hello"/> over the transport when connection is established
    /// Useful when a device protocol required a hello request on establish a connection  
    /// </summary>
    public bool HelloOnTransportReady { get; }

    /// <summary>
    /// When a connection is closed over the transport
    /// you can apply a reconnecting operation with retry and interval
    /// </summary>
    public DeviceReconnectOption ReconnectOption { get; }
    
    /// <summary>
    /// Device options
    /// </summary>
    /// <param name="helloOnTransportReady">Send hello <see cref="IProtocol.Hello"/> over the transport when connection is established. </param>
    /// <param name="reconnectOption">When a connection unexpected closed, apply reconnect feature</param>
    public DeviceOptions(bool helloOnTransportReady, DeviceReconnectOption? reconnectOption = null)
    {
        // A missing reconnect option means disabled.
        HelloOnTransportReady = helloOnTransportReady;
        ReconnectOption = reconnectOption ?? DeviceReconnectOption.Disabled;
    }

    private DeviceOptions()
    {
        HelloOnTransportReady = false;
        ReconnectOption = DeviceReconnectOption.Disabled;
    }

    /// <summary>
    /// Default options for device without reconnect method
    /// </summary>
    public static DeviceOptions Default => new();
}
