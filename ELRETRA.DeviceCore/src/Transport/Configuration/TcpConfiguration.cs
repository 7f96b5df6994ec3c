/*
 * TCP transport configuration holding a single MaintainConnection flag, fixed at construction.
 */
namespace ELRETRA.DeviceCore.Transport.Configuration;

public class TcpConfiguration : TransportConfiguration
{
    public bool MaintainConnection { get; }

    public TcpConfiguration(bool maintainConnection)
    {
        MaintainConnection = maintainConnection;
    }
}
