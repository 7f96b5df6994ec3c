// Stand-in for Android's part in running the mobile app (ELRETRA.DeviceConnector.Mobile), as no Android device is here. Like Android it creates
// the [Application] class, which builds the app through MauiProgram.CreateMauiApp(), and starts the launcher activity,
// which shows the app's window. It then plays that window's BlazorWebView: it serves the web view's host page and root
// components to a browser with ASP.NET Core interactive-server Blazor, using the services the app registered (its
// singletons are the app's own instances: one app for every browser tab, as on a phone). Options: --peripherals, the
// phone's Bluetooth neighbourhood (a file read by the Shiny stand-in); --device-name and --advertising-id, the phone's
// identity, from which the connector's name is made. POST /stub/bluetooth?enabled=false|true switches the phone's
// Bluetooth off or on; POST /stub/range?peripheral=<id>&inRange=false|true takes a peripheral out of range or back.
using System.Text.Json;
using Android.Runtime;
using ELRETRA.DeviceConnector.Mobile;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Shiny.BluetoothLE;

namespace AndroidHost;

public static class AndroidHost
{
    public static WebApplication Create(string[] args, Action<WebApplicationBuilder>? configure = null)
    {
        // Named after this program also where another one runs it (tests), so that its static web assets are found.
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ApplicationName = typeof(AndroidHost).Assembly.GetName().Name });
        // The phone: its Bluetooth neighbourhood and, where given, its name and advertising id.
        if (builder.Configuration["peripherals"] is { Length: > 0 } peripherals)
            Environment.SetEnvironmentVariable(PeripheralsFile.EnvironmentVariable, Path.GetFullPath(peripherals));
        if (builder.Configuration["device-name"] is { Length: > 0 } deviceName)
            Environment.SetEnvironmentVariable("ANDROID_DEVICE_NAME", deviceName);
        if (builder.Configuration["advertising-id"] is { Length: > 0 } advertisingId)
            Environment.SetEnvironmentVariable("ANDROID_ADVERTISING_ID", advertisingId);

        // What Android does on start: the application object first, then the launcher activity.
        var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
        application.OnCreate();
        var activity = new MainActivity();
        activity.PerformCreate(null);

        var webView = FindWebView((Window)activity.MauiWindow!)
            ?? throw new InvalidOperationException("The app's window holds no BlazorWebView");
        var roots = webView.RootComponents.Select((root, i) => (Root: root, Identifier: $"root{i}")).ToList();

        builder.WebHost.UseStaticWebAssets();
        if (builder.Configuration[WebHostDefaults.ServerUrlsKey] == null)
            builder.WebHost.UseUrls("http://127.0.0.1:5090");
        builder.Services.AddServerSideBlazor(options =>
        {
            foreach (var (root, identifier) in roots)
                options.RootComponents.RegisterForJavaScript(root.ComponentType!, identifier);
        });
        builder.Services.AddAppServices(application.Services);
        configure?.Invoke(builder);

        var app = builder.Build();
        app.UseStaticFiles();
        app.MapGet("/_framework/blazor.webview.js", () => Results.Text(WebViewScript(roots), "text/javascript"));
        app.MapBlazorHub();
        // The host page is named relative to the app's content; its wwwroot is served at the root.
        app.MapFallbackToFile(Path.GetRelativePath("wwwroot", webView.HostPage!));

        // The phone's world, changed from outside: its Bluetooth adapter (polled by the app) and its peripherals' range.
        var bluetooth = (Android.Bluetooth.BluetoothManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.BluetoothService)!;
        app.MapPost("/stub/bluetooth", (bool enabled) => bluetooth.Adapter!.IsEnabled = enabled);
        var ble = (BleManager)application.Services.GetRequiredService<IBleManager>();
        app.MapPost("/stub/range", (string peripheral, bool inRange) =>
        {
            if (inRange)
                ble.MoveIntoRange(peripheral);
            else
                ble.MoveOutOfRange(peripheral);
        });
        return app;
    }

    private static BlazorWebView? FindWebView(Window window)
    {
        var pending = new Stack<IVisualTreeElement>([window]);
        while (pending.TryPop(out var element))
        {
            if (element is BlazorWebView webView)
                return webView;
            foreach (var child in element.GetVisualChildren())
                pending.Push(child);
        }

        return null;
    }

    /// <summary>
    /// The components get the app's registrations: its singletons resolve to the app's own instances, the rest are
    /// created per browser connection. What ASP.NET Core Blazor registers itself (JS runtime, navigation, logging)
    /// stays its own.
    /// </summary>
    public static void AddAppServices(this IServiceCollection services, IServiceProvider appProvider)
    {
        var own = services.Select(d => d.ServiceType).ToHashSet();
        foreach (var descriptor in appProvider.GetRequiredService<BlazorWebViewServices>().Services)
        {
            if (own.Contains(descriptor.ServiceType) || descriptor.IsKeyedService)
                continue;

            if (descriptor.Lifetime == ServiceLifetime.Singleton && !descriptor.ServiceType.IsGenericTypeDefinition)
                services.TryAdd(ServiceDescriptor.Singleton(descriptor.ServiceType, _ => appProvider.GetRequiredService(descriptor.ServiceType)));
            else
                services.Add(descriptor);
        }
    }

    /// <summary>
    /// What the web view does once its host page is loaded: start Blazor and put each root component at its selector.
    /// </summary>
    private static string WebViewScript(IEnumerable<(RootComponent Root, string Identifier)> roots)
    {
        var components = JsonSerializer.Serialize(roots.Select(r => new { selector = r.Root.Selector, identifier = r.Identifier }));
        return $$"""
            (() => {
              const roots = {{components}};
              const script = document.createElement('script');
              script.src = '_framework/blazor.server.js';
              script.setAttribute('autostart', 'false');
              script.onload = async () => {
                await Blazor.start();
                for (const root of roots)
                  await Blazor.rootComponents.add(document.querySelector(root.selector), root.identifier, {});
              };
              document.body.appendChild(script);
            })();
            """;
    }
}
