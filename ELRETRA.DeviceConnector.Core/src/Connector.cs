/*
 * Abstract base for connectors: shared user-facing message texts, plus a name that each subclass
 * must generate.
 */
namespace ELRETRA.DeviceConnector.Core
{
    public abstract class Connector
    {
        public const string ConnectorNotVerifiedMessage = "Device Connector is not verified! Please, ask an TELROZO Link administrator for verification";
        /// <summary>
        /// Callers append the required system version to the end of this text.
        /// </summary>
        public const string ConnectorHasDifferentVersionMessage = "Device Connector has different version than required! System version: ";

        public abstract string GenerateName();
    }
}
