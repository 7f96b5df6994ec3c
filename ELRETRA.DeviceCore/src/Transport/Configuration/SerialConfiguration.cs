/*
 * Serial port settings set through object initializers, defaulting to 9600 baud, 8 data bits, one
 * stop bit and the default SerialParity value.
 */
namespace ELRETRA.DeviceCore.Transport.Configuration;

public class SerialConfiguration : TransportConfiguration
{
    public int BaudRate { get; init; } = 9600;
    public bool WindowsPortRegistryValidation { get; init; }
    public SerialParity Parity { get; init; }
    public SerialStopBits StopBits { get; init; } = SerialStopBits.One;
    public int DataBits { get; init; } = 8;
}
