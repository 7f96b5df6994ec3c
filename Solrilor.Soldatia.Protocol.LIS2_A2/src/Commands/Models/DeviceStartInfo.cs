/*
 * Holds the serial number and unique device identifier that SaveDeviceInfo hands to its callback
 * with the device id.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class DeviceStartInfo {
    public string SerialNumber { get; }
    public string UniqueDeviceIdentifier { get; }

    public DeviceStartInfo(string serialNumber, string uniqueDeviceIdentifier) {
        SerialNumber = serialNumber;
        UniqueDeviceIdentifier = uniqueDeviceIdentifier;
    }
}
