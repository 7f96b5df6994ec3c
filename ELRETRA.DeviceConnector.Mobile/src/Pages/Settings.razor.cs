/*
 * Handles the settings page's logout and back actions. Logout asks the server to end the session
 * using the stored server settings, clears the stored login, closes the connector and then goes to
 * the login page. A failing server call or close is swallowed, so the local cleanup and the
 * navigation still happen.
 */
using Blazored.LocalStorage;
using ELRETRA.DeviceConnector.Core;
using ELRETRA.DeviceConnector.Mobile.Data.LocalStorage;
using ELRETRA.DeviceConnector.Mobile.Data.Login;
using ELRETRA.DeviceConnector.Mobile.Data.Settings;
using ELRETRA.DeviceConnector.Mobile.Languages;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace ELRETRA.DeviceConnector.Mobile.Pages;

[Route("/settings")]
public partial class Settings
{
    #region properties

    [Inject] MobileTranslation translation { get; set; }
    [Inject] ILocalStorageService localStorage { get; set; }
    [Inject] ConnectorService connectorService { get; set; }
    [Inject] NavigationManager navManager { get; set; }

    #endregion

    #region events

    public async Task OnLogout()
    {
        // Server settings are read from local storage on each logout.
        var loginWebClient = new LoginWebClient(await localStorage.Get<ServerSettings>());
        try
        {
            await loginWebClient.Logout();
        }
        catch
        {
        }
        await localStorage.Set<LoginModel>(null);

        try
        {
            connectorService.Close();
        }
        catch
        {
        }
        navManager.NavigateTo("/login");
    }

    public void OnBackClicked()
        => navManager.NavigateTo("/");

    #endregion
}
