namespace Solrilor.Soldatia.Core.Events;

/// <summary>
/// Payload that is returned by <see cref="Device.ConnectionClosed"/> event
/// </summary>
public class ConnectionClosedEventArgs
{
    /// <summary>
    /// Device that closed connection
    /// </summary>
    public Device Device { get; }

    /// <summary>
    /// Create a connection closed event args
    /// </summary>
    /// <param name="device">Device instance</param>
    public ConnectionClosedEventArgs(Device device)
    {
        // The device whose connection closed, either straight away or after reconnect attempts ran
        // out.
        Device = device;
    }
}
