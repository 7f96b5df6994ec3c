/*
 * Finds which local IP, and which adapter's MAC address, the OS would use to reach the host in a
 * given URI. GetLocalIpFromUdp lets the OS choose the route by connecting a UDP socket.
 * GetPhysicalAddress then matches that IP against the unicast addresses of the interfaces.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ELRETRA.DeviceConnector.Core.Utils;

public static class NetworkUtils
{
    public static PhysicalAddress? GetPhysicalAddress(string? address)
    {
        if (address == null)
            return null;

        var localIp = GetLocalIpFromUdp(address);

        // Among interfaces that are Up and carry the local IP, the slowest one is picked first. A
        // null local IP matches nothing, so the result is null.
        var networkInterface = NetworkInterface.GetAllNetworkInterfaces()
            .OrderBy(ni => ni.Speed)
            .ThenBy(ni => ni.OperationalStatus)
            .FirstOrDefault(ni => ni.OperationalStatus == OperationalStatus.Up &&
                                  ni.GetIPProperties().UnicastAddresses.Any(unicastIpInfo =>
                                      unicastIpInfo.Address.Equals(localIp)));

        return networkInterface?.GetPhysicalAddress();
    }

    public static IPAddress? GetLocalIpFromUdp(string? address)
    {
        if (address == null)
            return null;

        var host = GetHostName(address);
        if (host == null)
            return null;

        // Connecting a UDP socket sends no packet; it only fixes the route and the local endpoint,
        // so port 1 is arbitrary. Only URI parsing is guarded, so a name-resolution failure here
        // reaches the caller as an exception.
        using var udp = new UdpClient(host, 1);
        return udp.Client.LocalEndPoint == null 
            ? null 
            : ((IPEndPoint)udp.Client.LocalEndPoint).Address;
    }
    
    private static string? GetHostName(string fullAddress)
    {
        try
        {
            var uri = new Uri(fullAddress);
            return uri.Host;
        }
        catch
        {
            return null;
        }
    }
}
