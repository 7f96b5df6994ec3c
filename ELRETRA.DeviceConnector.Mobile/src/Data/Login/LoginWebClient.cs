/*
 * Posts login and logout requests to the configured server, optionally through an authenticated
 * proxy, and maps the login reply to a UserLoginStatus.
 */
using System.Net.Http.Json;
using ELRETRA.DeviceConnector.Mobile.Data.Settings;
using Newtonsoft.Json;

namespace ELRETRA.DeviceConnector.Mobile.Data.Login;

public class LoginWebClient
{
    private readonly HttpClient _webClient;

    public LoginWebClient(ServerSettings config)
    {
        if (config == null)
            throw new ArgumentNullException(nameof(config));

        // Only absolute URIs are accepted, so a relative or empty Address fails construction.
        if (!Uri.TryCreate(config.Address, UriKind.Absolute, out var baseAddress))
            throw new ArgumentException("Invalid address format!");

        _webClient = GetHttpClient(config.ProxySettings);
        _webClient.BaseAddress = baseAddress;
    }

    public async Task<UserLoginStatus> Login(LoginModel model)
    {
        // WaitAsync stops waiting after 10 seconds by throwing a TimeoutException; any non-success
        // status is reported as InvalidCredentials without reading the body.
        var result = await _webClient.PostAsJsonAsync("/api/self/login", model).WaitAsync(TimeSpan.FromSeconds(10));

        if (!result.IsSuccessStatusCode) return UserLoginStatus.InvalidCredentials;

        return await GetLoginStatus(result.Content);
    }

    public async Task<bool> Logout()
    {
        var result = await _webClient.PostAsJsonAsync("/api/self/logout", (object?)null).WaitAsync(TimeSpan.FromSeconds(10));

        return result.IsSuccessStatusCode;
    }

    private static HttpClient GetHttpClient(ServerProxySettings? proxy)
    {
        // A null proxy or one with Enabled false or null yields a plain client with default
        // settings.
        if (proxy?.Enabled is not true)
        {
            return new HttpClient();
        }

        var clientHandler = new HttpClientHandler
        {
            UseProxy = true,
            Proxy = new System.Net.WebProxy(proxy.Address, false, null, new System.Net.NetworkCredential(proxy.Username, proxy.Password))
        };

        return new HttpClient(clientHandler, disposeHandler: true);
    }

    /// <summary>
    /// Reads the JSON body's Status string and parses it by enum name; for example
    /// "TooManyFailedAttempts" maps to that value, while an unknown text maps to
    /// InvalidCredentials.
    /// </summary>
    private static async Task<UserLoginStatus> GetLoginStatus(HttpContent content)
    {
        var responseContent = await content.ReadAsStringAsync();
        var anonymousTypeObject = new
        {
            Status = ""
        };
        var model = JsonConvert.DeserializeAnonymousType(responseContent, anonymousTypeObject);

        if (Enum.TryParse(model!.Status, out UserLoginStatus status))
            return status;

        return UserLoginStatus.InvalidCredentials;
    }
}

public enum UserLoginStatus
{
    Success,
    InvalidCredentials,
    TooManyFailedAttempts,
    OneAttemptRemaining
}
