/*
 * Exposes the connector's version as a string for callers.
 */
namespace ELRETRA.DeviceConnector.Core;

public interface IConnectorVersion
{
    public string Version { get; }
}
