/*
 * Plain record of a device's identifier, vendor, model, serial, naming and version strings, plus
 * its dynamic and static capability objects. Every property is init-only, so it is filled through
 * an object initializer.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctDevice
{
    public string DeviceId { get; init; }
    public string VendorId { get; init; }
    public string ModelId { get; init; }
    public string SerialId { get; init; }
    public string ManufactureName { get; init; }
    public string HardwareVersion { get; init; }
    public string SoftwareVersion { get; init; }
    public string DeviceName { get; init; }
    public string VirtualMedicalDevice { get; init; }
    public string VirtualMedicalDeviceId { get; init; }
    public PoctDeviceCapabilities DeviceCapabilities { get; init; }
    public PoctDeviceStaticCapabilities DeviceStaticCapabilities { get; init; }
}
