/*
 * Three device-access states: unset, blocked, or allowed.
 */
namespace ELRETRA.DeviceConnector.Core;

public enum ConnectorDevicesStatus
{
    None,
    Blocked,
    Allowed
}
