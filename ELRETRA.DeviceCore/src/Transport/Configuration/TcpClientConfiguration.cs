/*
 * TCP client settings giving the IP address string and the port to connect to.
 */
namespace ELRETRA.DeviceCore.Transport.Configuration;

public class TcpClientConfiguration : TransportConfiguration
{
    public string Ip { get; }
    public int Port { get; }

    public TcpClientConfiguration(string ip, int port)
    {
        Ip = ip;
        Port = port;
    }
}
