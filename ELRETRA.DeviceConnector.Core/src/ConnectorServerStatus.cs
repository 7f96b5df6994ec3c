/*
 * Server link states, with None as the default zero value.
 */
namespace ELRETRA.DeviceConnector.Core;

public enum ConnectorServerStatus
{
    None,
    Disconnected,
    Outdated,
    Unauthorized,
    Connected
}
