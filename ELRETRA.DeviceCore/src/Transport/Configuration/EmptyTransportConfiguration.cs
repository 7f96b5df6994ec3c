/*
 * Transport configuration with no settings, whose shared Empty instance is used for transports
 * that need none.
 */
namespace ELRETRA.DeviceCore.Transport.Configuration;
public class EmptyTransportConfiguration : TransportConfiguration
{
    public static EmptyTransportConfiguration Empty { get; } = new EmptyTransportConfiguration();
}
