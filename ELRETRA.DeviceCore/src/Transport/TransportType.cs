/*
 * Lists transport kinds with their LinqToDB MapValue text; Ble maps to "Bluetooth" and is the only
 * type PrettifyEndpoint reformats.
 */
using LinqToDB.Mapping;

namespace ELRETRA.DeviceCore.Transport;

public enum TransportType
{
    [MapValue(Value = "Serial")]       Serial,
    [MapValue(Value = "Tcp Client")]   TcpClient,
    [MapValue(Value = "Tcp")]          Tcp,
    [MapValue(Value = "Hid")]          Hid,
    [MapValue(Value = "Bluetooth")]    Ble,
}
