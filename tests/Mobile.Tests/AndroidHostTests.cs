/*
 * Starts a Link server from a sample state file on a loopback port the OS picks, then starts the
 * Android host on an in-memory test server; both are torn down after the connector service is
 * closed. xUnit runs InitializeAsync before each test and DisposeAsync after it, so every test
 * gets its own server and host. One test fetches the host page and the webview script through the
 * test client. The other renders the app's Main component in a bUnit context whose JS runtime is
 * an in-memory localStorage. It drives the login form and then checks the home page status and the
 * reading that reaches the Link server.
 */
using System.Collections.Concurrent;
using System.Text.Json.Nodes;
using Blazored.LocalStorage;
using Bunit;
using ELRETRA.DeviceConnector.Mobile.Data.LocalStorage;
using ELRETRA.DeviceConnector.Mobile.Data.Login;
using ELRETRA.DeviceConnector.Mobile.Data.Settings;
using AndroidHost;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Microsoft.Maui;
using Xunit;

namespace ELRETRA.DeviceConnector.Mobile.Tests;

/// <summary>
/// The app as the Android host starts and serves it (README's sample phone and server state), against the TELROZO
/// Link server stand-in on 127.0.0.1.
/// </summary>
public class AndroidHostTests : IAsyncLifetime
{
    /// <summary>
    /// One ceiling for every WaitForAssertion poll below, since login, navigation and device
    /// connection all settle asynchronously.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    private WebApplication _server = null!;
    private WebApplication _host = null!;
    private string _serverAddress = null!;

    public async Task InitializeAsync()
    {
        // Port 0 lets the OS choose a free port; the real address is read back once the server has
        // started.
        _server = TelrozoLinkServer.LinkServer.Create(["--urls", "http://127.0.0.1:0", "--state", "Samples/sample-server-state.json"]);
        await _server.StartAsync();
        // Single() relies on the one --urls entry binding exactly one address; this address is
        // what the test types into the login page.
        _serverAddress = _server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.Single();

        // UseTestServer replaces the network listener, so the host is reached only through
        // GetTestClient.
        _host = AndroidHost.AndroidHost.Create(["--peripherals", "Samples/sample-peripherals.json",
            "--device-name", "Phone", "--advertising-id", "38400000-8cf0-11bd-b23e-10b96e40000d"], b => b.WebHost.UseTestServer());
        await _host.StartAsync();
    }

    public async Task DisposeAsync()
    {
        // The connector is closed while host and server still run; the host is then disposed
        // before the server it connects to.
        MauiApplication.Current.Services.GetRequiredService<Core.ConnectorService>().Close();
        await _host.DisposeAsync();
        await _server.DisposeAsync();
    }

    [Fact]
    public async Task ServesTheHostPageWithTheRootComponentAtItsSelector()
    {
        var client = _host.GetTestClient();

        // The page carries the app div and the webview script selects "#app", so the root
        // component mounts there.
        Assert.Contains("<div id=\"app\">", await client.GetStringAsync("/login"));
        Assert.Contains("\"selector\":\"#app\"", await client.GetStringAsync("/_framework/blazor.webview.js"));
    }

    [Fact]
    public async Task LoginLeadsHomeWhereTheConnectorForwardsTheMeterReading()
    {
        await using var browser = new BunitContext();
        // Local storage calls made through JS interop land in the in-memory BrowserStorage below.
        browser.Services.AddSingleton<IJSRuntime>(new BrowserStorage());
        browser.Services.AddAppServices(MauiApplication.Current.Services);
        var storage = browser.Services.GetRequiredService<ILocalStorageService>();
        // Seeded before rendering so the login page starts from a saved address.
        await storage.Set(new ServerSettings { Address = "http://127.0.0.1:1", ProxySettings = new ServerProxySettings() });
        var navigation = browser.Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>();
        navigation.NavigateTo("/login");
        var app = browser.Render<Main>();

        // The stored address is stale: the server's is typed on the login page; a proxy turned on there can be filled in too.
        app.Find("input").Input(_serverAddress);
        // Turning the proxy checkbox on enables its fields.
        app.Find("input[type=checkbox]").Change(true);
        var fields = app.FindAll("input:not([type=checkbox])");
        // Six text fields in all, none disabled while the proxy is on; the checkbox is then turned
        // off again so the login goes direct.
        Assert.Equal(6, fields.Count);
        Assert.All(fields, field => Assert.False(field.HasAttribute("disabled")));
        app.Find("input[type=checkbox]").Change(false);

        LogIn(app, "wrong");
        app.WaitForAssertion(() => Assert.Contains("Wrong username or password", app.Markup), Wait);
        // A rejected login stores no credentials.
        Assert.Null(await storage.Get<LoginModel>());

        LogIn(app, "secret");
        // An empty base-relative path means the app has navigated to its root page.
        app.WaitForAssertion(() => Assert.Equal("", navigation.ToBaseRelativePath(navigation.Uri)), Wait);
        Assert.Equal("nurse", (await storage.Get<LoginModel>())!.Username);
        app.WaitForAssertion(() =>
        {
            Assert.Contains("Online", app.Find(".status-section").TextContent);
            var device = Assert.Single(app.FindAll(".device"));
            Assert.Contains("microINR", device.TextContent);
            Assert.Contains("Connected", device.TextContent);
        }, Wait);

        using var http = new HttpClient();
        // Asks the Link server what it received: exactly one result, whose INR must be 2.5.
        var received = JsonNode.Parse(await http.GetStringAsync(_serverAddress + "/stub/received"))!;
        var result = Assert.Single(received["results"]!.AsArray())!;
        Assert.Equal("2.5", (string?)result["value"]!["microInrValue"]!["inr"]);
    }

    /// <summary>
    /// Types the credentials and, once the form has judged them (it does so after a short delay), presses Log In; the page re-renders
    /// meanwhile, so the button is looked up again until the press lands.
    /// </summary>
    private static void LogIn(IRenderedComponent<Main> app, string password)
    {
        // Indexed from the end because the server and proxy fields come first; the last two inputs
        // are username and password.
        app.FindAll("input")[^2].Input("nurse");
        app.FindAll("input")[^1].Input(password);
        app.WaitForAssertion(() =>
        {
            // Single throws unless exactly one Log In button exists, which makes WaitForAssertion
            // retry.
            var button = app.FindAll("button").Single(b => b.TextContent.Contains("Log In"));
            Assert.False(button.HasAttribute("disabled"));
            button.Click();
        }, Wait);
    }

    /// <summary>
    /// The browser's side of JS interop: the page's localStorage; other calls have no result.
    /// </summary>
    private sealed class BrowserStorage : IJSRuntime
    {
        /// <summary>
        /// Key to value strings, kept for the lifetime of one test's bUnit context.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _items = new();

        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object?[]? args)
            => InvokeAsync<TValue>(identifier, CancellationToken.None, args);

        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object?[]? args)
        {
            switch (identifier)
            {
                case "localStorage.getItem":
                    // A missing key yields null cast to TValue.
                    return new((TValue)(object?)_items.GetValueOrDefault((string)args![0]!)!);
                case "localStorage.setItem":
                    _items[(string)args![0]!] = (string)args[1]!;
                    break;
                case "localStorage.removeItem":
                    _items.TryRemove((string)args![0]!, out _);
                    break;
            }

            // setItem, removeItem and any other identifier all return default.
            return new(default(TValue)!);
        }
    }
}
