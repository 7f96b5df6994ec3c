/*
 * Start page. It first sends the user to the connection settings or the login page when either is
 * missing from local storage. Otherwise it copies the stored server and proxy settings into the
 * injected connector config, starts the connector service with them and then polls the service's
 * status every second. Each poll redraws the server status text and colour. Disposing the page
 * stops only the polling timer.
 */
using Blazored.LocalStorage;
using ELRETRA.DeviceConnector.Core;
using ELRETRA.DeviceConnector.Mobile.Data.Connection;
using ELRETRA.DeviceConnector.Mobile.Data.LocalStorage;
using ELRETRA.DeviceConnector.Mobile.Data.Login;
using ELRETRA.DeviceConnector.Mobile.Data.Settings;
using ELRETRA.DeviceConnector.Mobile.Languages;
using Microsoft.AspNetCore.Components;
using Color = MudBlazor.Color;

namespace ELRETRA.DeviceConnector.Mobile.Pages;

[Route("/")]
public partial class Home : IDisposable
{
    #region properties

    [Inject] MobileTranslation translation { get; set; }
    [Inject] ILocalStorageService localStorage { get; set; }
    [Inject] ConnectorService connectorService { get; set; }
    [Inject] ConnectorConfig connectorConfig { get; set; }
    [Inject] MobileConnector connector { get; set; }
    [Inject] NavigationManager navManager { get; set; }

    /// <summary>
    /// Gives the status text and colour a value to show before the first read from the service, and
    /// also when initialisation leaves early to navigate.
    /// </summary>
    ConnectorStatus _status = ConnectorStatus.Idle;
    /// <summary>
    /// Stays null when the page navigates away before starting the connector, which is why Dispose
    /// uses a null check.
    /// </summary>
    Timer _refreshTimer;

    /// <summary>
    /// Any status not named here, None included, is shown as Connecting.
    /// </summary>
    string ServerStatusText => _status.ServerStatus switch
    {
        ConnectorServerStatus.Connected => translation.Client.Online,
        ConnectorServerStatus.Disconnected => translation.Client.Offline,
        ConnectorServerStatus.Outdated => translation.Client.ConnectorIsOutdated,
        ConnectorServerStatus.Unauthorized => translation.Client.NotVerified,
        _ => translation.Client.Connecting
    };

    /// <summary>
    /// Only Connected shows as success and None as neutral. Disconnected, Outdated, Unauthorized
    /// and any other value show as an error.
    /// </summary>
    Color ServerStatusColor => _status.ServerStatus switch
    {
        ConnectorServerStatus.Connected => Color.Success,
        ConnectorServerStatus.None => Color.Default,
        _ => Color.Error
    };

    #endregion

    #region events

    /// <summary>
    /// Without a server address the connection settings come first, without a login the login page; otherwise the
    /// connector runs against the stored server, and its status is shown as it changes.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Server settings are checked before the login, so on a fresh start the connection page
        // comes first and the login page only comes after an address has been saved.
        var serverSettings = await localStorage.Get<ServerSettings>();
        if (serverSettings == null)
        {
            navManager.NavigateTo("/settings/connection");
            return;
        }

        if (await localStorage.Get<LoginModel>() == null)
        {
            navManager.NavigateTo("/login");
            return;
        }

        // The proxy is passed on only when it exists and is enabled. Otherwise all three proxy
        // fields of the config are set to null, which clears any proxy an earlier run left in it.
        var proxy = serverSettings.ProxySettings?.Enabled == true ? serverSettings.ProxySettings : null;
        connectorConfig.WebAPIUrl = serverSettings.Address;
        connectorConfig.ProxyServerUrl = proxy?.Address;
        connectorConfig.ProxyUsername = proxy?.Username;
        connectorConfig.ProxyPassword = proxy?.Password;
        // Run receives the config, so all four fields must be set before this call.
        connectorService.Run(connectorConfig, connector);

        // This first read is taken right away so the first render does not wait a second for the
        // timer.
        _status = connectorService.GetStatus();
        // The callback runs on a timer thread, so InvokeAsync moves the read and StateHasChanged
        // onto the component's dispatcher. The first tick comes after one second, and every later
        // tick one second after the previous one.
        _refreshTimer = new Timer(_ => InvokeAsync(() =>
        {
            _status = connectorService.GetStatus();
            StateHasChanged();
        }), null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
    }

    public void OnSettingsClicked()
        => navManager.NavigateTo("/settings");

    public void Dispose()
        => _refreshTimer?.Dispose();

    #endregion
}
