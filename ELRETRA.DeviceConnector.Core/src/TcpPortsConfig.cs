/*
 * Holds the TCP server's first port and the size of its port range, with defaults of 9999 and 1.
 * SetTcpPorts changes them and logs the inclusive range.
 */
using Solrilor.Soldatia.Core;

namespace ELRETRA.DeviceConnector.Core;

public class TcpPortsConfig
{
    public int TcpServerPort { get; private set; } = 9999;
    public int PortRange { get; private set; } = 1;
    private bool _firstTimeSet = true;
    
    /// <summary>
    /// A zero port or zero range is ignored. Repeated values are ignored after the first accepted
    /// call, but the first call always logs, even with the default values. For example, 5000 and 10
    /// logs 5000-5009.
    /// </summary>
    public void SetTcpPorts(int tcpServerPort, int portRange, ILogger logger)
    {
        if (tcpServerPort == 0 || portRange == 0 || 
            (tcpServerPort == TcpServerPort && portRange == PortRange && !_firstTimeSet))
            return;

        _firstTimeSet = false;

        TcpServerPort = tcpServerPort;
        PortRange = portRange;
        
        logger.Information("Available TCP IP ports are {entry}-{end}", TcpServerPort, TcpServerPort + PortRange - 1);
    }
}
