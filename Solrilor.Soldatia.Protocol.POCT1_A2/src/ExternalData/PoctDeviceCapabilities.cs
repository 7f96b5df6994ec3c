/*
 * Holds two device capability settings as init-only strings, with no conversion.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctDeviceCapabilities
{
    public string ApplicationTimeout { get; init; }
    public string VendorSpecific { get; init; }
}
