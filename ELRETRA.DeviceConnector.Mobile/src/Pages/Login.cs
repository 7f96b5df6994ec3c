/*
 * A Blazor login page at "/login" whose markup is built by hand with RenderTreeBuilder from
 * MudBlazor components instead of Razor syntax. OnInitializedAsync loads saved server settings and
 * a login model from local storage, and every text field and the checkbox write straight back into
 * those two objects through ValueChanged callbacks. The login button validates the form, sends the
 * credentials through a LoginWebClient built from the server settings, and shows an error alert on
 * failure. On success it stores both objects again and navigates to the root page. Error flags are
 * cleared by keystrokes and by form validity changes, and NotifyChange re-renders.
 */
using System;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using ELRETRA.DeviceConnector.Core;
using ELRETRA.DeviceConnector.Mobile.Data.Connection;
using ELRETRA.DeviceConnector.Mobile.Data.LocalStorage;
using ELRETRA.DeviceConnector.Mobile.Data.Login;
using ELRETRA.DeviceConnector.Mobile.Data.Settings;
using ELRETRA.DeviceConnector.Mobile.Languages;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Color = MudBlazor.Color;

namespace ELRETRA.DeviceConnector.Mobile.Pages
{
    [Route("/login")]
    public class Login : ComponentBase
    {
        [Inject]
        MobileConnector connector { get; set; }

        [Inject]
        MobileTranslation translation { get; set; }

        [Inject]
        ILocalStorageService localStorage { get; set; }

        [Inject]
        ConnectorService connectorService { get; set; }

        [Inject]
        NavigationManager NavManager { get; set; }

        LoginModel _loginModel = new LoginModel();

        /// <summary>
        /// ProxySettings must be non-null from the start: rendering reads ProxySettings.Enabled,
        /// and Blazor can render before the awaits in OnInitializedAsync finish.
        /// </summary>
        ServerSettings _serverSettings = new ServerSettings { ProxySettings = new ServerProxySettings() };

        MudForm _form;
        /// <summary>
        /// Drives the login button's Disabled attribute. It is false until storage has loaded, and
        /// after that it follows the form's IsValidChanged.
        /// </summary>
        bool _isValid = false;
        bool _loginFailed = false;
        bool _serverResponseFailed = false;
        bool _isLogging = false;
        /// <summary>
        /// Text of the second alert, filled by GetLoginError. It is an empty string for statuses
        /// that method does not map.
        /// </summary>
        string _loginFailedError;

        Func<string, string> _addressValidation
        {
            get
            {
                return new Func<string, string>((value) =>
                {
                    if (!Uri.IsWellFormedUriString(value, UriKind.Absolute))
                    {
                        return translation.Client.ServerAddressIsNotValidFormat;
                    }

                    return null;
                });
            }
        }

        /// <summary>
        /// The sequence numbers are fixed literals tied to source position, so Blazor's diff
        /// matches the same frames across renders. The progress bar's 4 to 6 simply drop out when
        /// it is hidden.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudContainer>(0);
            builder.AddAttribute(1, "MaxWidth", MaxWidth.Large);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(container =>
            {
                container.OpenComponent<MudForm>(0);
                container.AddAttribute(1, "IsValidChanged", EventCallback.Factory.Create<bool>(this, IsValidChanged));
                container.AddAttribute(2, "ChildContent", (RenderFragment)BuildFormContent);
                // Keeps the rendered MudForm instance so OnLogin can call Validate on it. The
                // field stays null until the first render has run.
                container.AddComponentReferenceCapture(3, value => _form = (MudForm)value);
                container.CloseComponent();

                // Drawn only when _isLogging is true at the moment this fragment renders.
                if (_isLogging)
                {
                    container.OpenComponent<MudProgressLinear>(4);
                    container.AddAttribute(5, "Color", Color.Secondary);
                    container.AddAttribute(6, "Indeterminate", true);
                    container.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }

        void BuildFormContent(RenderTreeBuilder form)
        {
            form.OpenComponent<MudGrid>(0);
            form.AddAttribute(1, "Justify", Justify.Center);
            form.AddAttribute(2, "Style", "padding: 10px;");
            form.AddAttribute(3, "ChildContent", (RenderFragment)BuildGridContent);
            form.CloseComponent();
        }

        void BuildGridContent(RenderTreeBuilder grid)
        {
            grid.OpenComponent<MudItem>(0);
            grid.AddAttribute(1, "xs", 12);
            grid.AddAttribute(2, "ChildContent", (RenderFragment)(item =>
                item.AddMarkupContent(0, "<img id=\"login-image\" src=\"Images/logo.svg\">")));
            grid.CloseComponent();

            // The 3 here and the 7 to 11 below are region sequences. AddTextFieldItem opens a
            // region, so its inner numbering restarts at 0 and cannot collide with the sibling
            // items' numbers.
            AddTextFieldItem(grid, 3, translation.Client.Address, _serverSettings.Address,
                value => _serverSettings.Address = value, _addressValidation, false, false);

            grid.OpenComponent<MudItem>(4);
            grid.AddAttribute(5, "xs", 12);
            grid.AddAttribute(6, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudGrid>(0);
                item.AddAttribute(1, "Justify", Justify.FlexStart);
                item.AddAttribute(2, "ChildContent", (RenderFragment)(checkGrid =>
                {
                    checkGrid.OpenComponent<MudItem>(0);
                    checkGrid.AddAttribute(1, "ChildContent", (RenderFragment)(checkItem =>
                    {
                        checkItem.OpenComponent<MudCheckBox<bool>>(0);
                        checkItem.AddAttribute(1, "Color", Color.Primary);
                        checkItem.AddAttribute(2, "Label", translation.Client.ProxyEnabled);
                        checkItem.AddAttribute(3, "Value", _serverSettings.ProxySettings.Enabled);
                        // The callback targets this component, so checking or unchecking the box
                        // re-renders the grid and shows or hides the proxy fields below.
                        checkItem.AddAttribute(4, "ValueChanged",
                            EventCallback.Factory.Create<bool>(this, (bool value) => _serverSettings.ProxySettings.Enabled = value));
                        checkItem.CloseComponent();
                    }));
                    checkGrid.CloseComponent();
                }));
                item.CloseComponent();
            }));
            grid.CloseComponent();

            // The proxy fields exist only while the box is checked. Values typed before unchecking
            // stay in _serverSettings and are still stored on a successful login.
            if (_serverSettings.ProxySettings.Enabled)
            {
                AddTextFieldItem(grid, 7, translation.Client.ProxyAddress, _serverSettings.ProxySettings.Address,
                    value => _serverSettings.ProxySettings.Address = value, _addressValidation, false, false);

                AddTextFieldItem(grid, 8, translation.Client.ProxyUsername, _serverSettings.ProxySettings.Username,
                    value => _serverSettings.ProxySettings.Username = value, null, false, false);

                AddTextFieldItem(grid, 9, translation.Client.ProxyPassword, _serverSettings.ProxySettings.Password,
                    value => _serverSettings.ProxySettings.Password = value, null, true, false);
            }

            AddTextFieldItem(grid, 10, translation.Client.Username, _loginModel.Username,
                value => _loginModel.Username = value, null, false, false);

            AddTextFieldItem(grid, 11, translation.Client.Password, _loginModel.Password,
                value => _loginModel.Password = value, null, true, false);

            grid.OpenComponent<MudItem>(12);
            grid.AddAttribute(13, "xs", 12);
            grid.AddAttribute(14, "ChildContent", (RenderFragment)(item =>
            {
                // The two alerts are independent, so both show if both flags are set.
                if (_serverResponseFailed)
                {
                    item.OpenComponent<MudAlert>(0);
                    item.AddAttribute(1, "Severity", Severity.Error);
                    item.AddAttribute(2, "Variant", Variant.Filled);
                    item.AddAttribute(3, "ChildContent", (RenderFragment)(alert =>
                        alert.AddContent(0, translation.Client.ServerNotResponding)));
                    item.CloseComponent();
                }

                if (_loginFailed)
                {
                    item.OpenComponent<MudAlert>(4);
                    item.AddAttribute(5, "Severity", Severity.Error);
                    item.AddAttribute(6, "Variant", Variant.Filled);
                    item.AddAttribute(7, "ChildContent", (RenderFragment)(alert =>
                        alert.AddContent(0, _loginFailedError)));
                    item.CloseComponent();
                }
            }));
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(15);
            grid.AddAttribute(16, "xs", 12);
            grid.AddAttribute(17, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudGrid>(0);
                item.AddAttribute(1, "Justify", Justify.FlexEnd);
                item.AddAttribute(2, "ChildContent", (RenderFragment)(buttonGrid =>
                {
                    buttonGrid.OpenComponent<MudItem>(0);
                    buttonGrid.AddAttribute(1, "ChildContent", (RenderFragment)(buttonItem =>
                    {
                        buttonItem.OpenComponent<MudButton>(0);
                        buttonItem.AddAttribute(1, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnLogin));
                        buttonItem.AddAttribute(2, "Color", Color.Primary);
                        buttonItem.AddAttribute(3, "Variant", Variant.Filled);
                        // Uses the cached _isValid. OnLogin still re-validates, so this only
                        // controls whether the button can be clicked.
                        buttonItem.AddAttribute(4, "Disabled", !_isValid);
                        buttonItem.AddAttribute(5, "ChildContent", (RenderFragment)(button =>
                            button.AddContent(0, translation.Client.LogIn)));
                        buttonItem.CloseComponent();
                    }));
                    buttonGrid.CloseComponent();
                }));
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }

        /// <summary>
        /// Adds one full-width required text field inside its own region, so the caller's sequence
        /// must be unique among the siblings. Attribute 6 is either Disabled or Immediate;
        /// Immediate makes MudBlazor push the value on each input instead of on blur. The setValue
        /// delegate writes into the model this page reads on the next render.
        /// </summary>
        void AddTextFieldItem(RenderTreeBuilder builder, int sequence, string label, string value, Action<string> setValue,
            Func<string, string> validation, bool password, bool disabled)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudItem>(0);
            builder.AddAttribute(1, "xs", 12);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudTextField<string>>(0);
                // Any key press in any field hides the failure alerts, so a stale error does not
                // stay up while the user corrects input.
                item.AddAttribute(1, "OnKeyUp", EventCallback.Factory.Create<KeyboardEventArgs>(this, ClearErrors));
                item.AddAttribute(2, "Required", true);
                item.AddAttribute(3, "RequiredError", translation.Client.FieldRequired);
                if (validation != null)
                {
                    // Added only when a validator is given. Only the address and proxy address
                    // fields pass one; the others rely on Required alone.
                    item.AddAttribute(4, "Validation", (object)validation);
                }
                if (password)
                {
                    item.AddAttribute(5, "InputType", InputType.Password);
                }
                item.AddAttribute(6, disabled ? "Disabled" : "Immediate", true);
                item.AddAttribute(7, "Label", label);
                item.AddAttribute(8, "Value", value);
                item.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
                item.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        protected override async Task OnInitializedAsync()
        {
            // A null result from storage falls back to fresh defaults. The fallback again builds
            // ProxySettings, because rendering dereferences it.
            _serverSettings = await localStorage.Get<ServerSettings>() ?? new ServerSettings { ProxySettings = new ServerProxySettings() };

            _loginModel = await localStorage.Get<LoginModel>() ?? new LoginModel();

            // Enables the button once saved values are loaded, even though the form has not
            // validated them yet.
            _isValid = true;

            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Runs on the button click. It validates, logs in, and on success persists the settings
        /// and navigates away; each failure path sets an alert flag and returns, leaving the page
        /// in place.
        /// </summary>
        async Task OnLogin(MouseEventArgs e)
        {
            // The form's own validity is read: IsValidChanged may reach _isValid only after
            // Validate returns.
            await _form.Validate();

            // The form's own IsValid is checked here because _isValid may still hold an older
            // value at this point.
            if (!_form.IsValid) return;

            try
            {
                // The client is created inside the try, so an exception from its constructor also
                // ends up as the server-not-responding alert.
                var loginClient = new LoginWebClient(_serverSettings);

                _isLogging = true;
                var response = await loginClient.Login(_loginModel);
                // Any status other than Success counts as a failed login, and the message comes
                // from GetLoginError.
                if (response != UserLoginStatus.Success)
                {
                    _loginFailed = true;
                    _loginFailedError = GetLoginError(response);
                    NotifyChange();
                    return;
                }
            }
            catch (Exception)
            {
                // Any exception thrown during login, not only network errors, is shown as the
                // server not responding.
                _serverResponseFailed = true;
                NotifyChange();
                return;
            }
            finally
            {
                // Runs on every path, including both early returns, so the progress flag never
                // stays set after this method finishes.
                _isLogging = false;
            }

            // Reached only after a Success response, so values that failed to log in are never
            // written back to storage.
            await localStorage.Set(_loginModel);
            await localStorage.Set(_serverSettings);

            // forceLoad is false, so this is client-side navigation within the app rather than a
            // full page reload.
            NavManager.NavigateTo("/", false);
        }

        /// <summary>
        /// Any change in form validity also clears both failure alerts and the error text before
        /// re-rendering.
        /// </summary>
        void IsValidChanged(bool isValid)
        {
            _isValid = isValid;

            _loginFailed = false;
            _serverResponseFailed = false;
            _loginFailedError = string.Empty;

            NotifyChange();
        }

        string GetLoginError(UserLoginStatus status)
        {
            switch (status)
            {
                case UserLoginStatus.InvalidCredentials:
                    return translation.Client.LoginError;

                case UserLoginStatus.TooManyFailedAttempts:
                    return translation.Client.TooManyFailedLoginAttempts;

                case UserLoginStatus.OneAttemptRemaining:
                    return translation.Client.OneLoginAttemptRemaining;

                // Success and any unlisted status map to an empty string, which would show an
                // alert with no text.
                default:
                    return string.Empty;
            }
        }

        void ClearErrors()
        {
            _loginFailed = false;
            _serverResponseFailed = false;
            _loginFailedError = string.Empty;
            NotifyChange();
        }

        /// <summary>
        /// StateHasChanged is run on the component's dispatcher through InvokeAsync. The returned
        /// task is not awaited, so callers continue at once.
        /// </summary>
        private void NotifyChange()
        {
            InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }
    }
}
