namespace Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models;

/// <summary>
/// Device identity; the host builds the serial as "DeviceId-DeviceNumber".
/// </summary>
public class BiosenCLineDeviceInfo
{
    public BiosenCLineDeviceInfo(string deviceId, string deviceNumber)
    {
        DeviceId = deviceId;
        DeviceNumber = deviceNumber;
    }

    public string DeviceId { get; }
    public string DeviceNumber { get; }
}
