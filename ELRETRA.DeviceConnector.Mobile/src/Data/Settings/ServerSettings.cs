/*
 * Server connection settings; Address is required, and when ProxySettings is null LoginWebClient
 * connects without a proxy.
 */
using System.ComponentModel.DataAnnotations;

namespace ELRETRA.DeviceConnector.Mobile.Data.Settings;

public class ServerSettings
{
	[Required(ErrorMessage = "Address is required")]
	public string? Address { get; set; }

	public ServerProxySettings? ProxySettings { get; set; }
}
