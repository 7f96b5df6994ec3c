namespace Solrilor.Soldatia.Core.Events;

/// <summary>
/// Payload that is returned by <see cref="Device.DeviceFound"/> event
/// </summary>
public class DeviceFoundEventArgs
{
    /// <summary>
    /// Device that has been found
    /// </summary>
    public Device Device { get; }

    /// <summary>
    /// Create a device found event args
    /// </summary>
    /// <param name="device">Device instance</param>
    public DeviceFoundEventArgs(Device device)
    {
        // Raised from the frame decoder's loop, so handlers run on that background task.
        Device = device;
    }
}
