/*
 * HID transport configuration listing the endpoint numbers to use, stored as the array that was
 * passed in.
 */
namespace ELRETRA.DeviceCore.Transport.Configuration;

public class HidConfiguration : TransportConfiguration
{
    public int[] Endpoints { get; }

    public HidConfiguration(int[] endpoints)
    {
        Endpoints = endpoints;
    }    
}
