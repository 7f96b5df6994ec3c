/*
 * Immutable holder for a device serial number passed to the save-device-info command.
 */
namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;

public class DeviceInfo
{
    public string SerialNumber { get; }

    public DeviceInfo(string serialNumber)
    {
        SerialNumber = serialNumber;
    }
}
