/*
 * Holds a device serial number, which ToString renders as "SN: <serial>".
 */
namespace Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;

public class MicroInrDeviceInfo
{
    public MicroInrDeviceInfo(string serialNumber)
    {
        SerialNumber = serialNumber;
    }

    public string SerialNumber { get; }

    public override string ToString()
    {
        return $"SN: {SerialNumber}";
    }
}
