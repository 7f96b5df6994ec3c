namespace ELRETRA.DeviceConnector.Mobile.Data.Settings;

/// <summary>
/// Proxy through which the server is reached; used only while enabled.
/// </summary>
public class ServerProxySettings
{
	public bool Enabled { get; set; }

	public string? Address { get; set; }

	public string? Username { get; set; }

	public string? Password { get; set; }
}
