/*
 * Lists four stop-bit settings in the same order and with the same values as
 * System.IO.Ports.StopBits.
 */
namespace ELRETRA.DeviceCore.Transport.Configuration;

public enum SerialStopBits
{
    None,
    One,
    Two,
    OnePointFive
}
