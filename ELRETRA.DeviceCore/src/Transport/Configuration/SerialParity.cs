/*
 * Lists five parity modes in the same order and with the same values as System.IO.Ports.Parity.
 */
namespace ELRETRA.DeviceCore.Transport.Configuration;

public enum SerialParity
{
    None,
    Odd,
    Even,
    Mark,
    Space
}
