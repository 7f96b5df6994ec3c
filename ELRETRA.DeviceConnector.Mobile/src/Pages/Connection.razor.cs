using Blazored.LocalStorage;
using ELRETRA.DeviceConnector.Mobile.Data.LocalStorage;
using ELRETRA.DeviceConnector.Mobile.Data.Settings;
using ELRETRA.DeviceConnector.Mobile.Languages;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using MudBlazor;

namespace ELRETRA.DeviceConnector.Mobile.Pages;

[Route("/settings/connection")]
public partial class Connection
{
    #region properties

    [Inject] MobileTranslation translation { get; set; }
    [Inject] ILocalStorageService localStorage { get; set; }
    [Inject] IJSRuntime jsRuntime { get; set; }

    ServerSettings _serverSettings = new ServerSettings { ProxySettings = new ServerProxySettings() };
    MudForm _form;

    /// <summary>
    /// The same rule as on the login page: an absolute URI, else the translated message.
    /// </summary>
    Func<string, string> _addressValidation => value =>
        Uri.IsWellFormedUriString(value, UriKind.Absolute) ? null : translation.Client.ServerAddressIsNotValidFormat;

    #endregion

    #region events

    protected override async Task OnInitializedAsync()
    {
        _serverSettings = await localStorage.Get<ServerSettings>() ?? _serverSettings;
        _serverSettings.ProxySettings ??= new ServerProxySettings();
    }

    /// <summary>
    /// Stores the settings, once every field is valid, and goes back to the page that opened this one.
    /// </summary>
    public async Task OnSave()
    {
        await _form.ValidateAsync();
        if (!_form.IsValid) return;

        await localStorage.Set(_serverSettings);
        await OnBackClicked();
    }

    public async Task OnBackClicked()
        => await jsRuntime.InvokeVoidAsync("history.back");

    #endregion
}
