// Stand-in for Microsoft.AspNetCore.Components.WebView.Maui (not served): the members ELRETRA.DeviceConnector.Mobile uses. A BlazorWebView names
// its host page and the root components to put into it; whoever plays the web view (stubs/AndroidHost) serves them
// with the services the app registered.
using System.Collections.ObjectModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2021/maui", "Microsoft.AspNetCore.Components.WebView.Maui")]

namespace Microsoft.AspNetCore.Components.WebView.Maui;

public class BlazorWebView : View
{
    /// <summary>Path of the host page, relative to the app's content root (e.g. wwwroot/index.html).</summary>
    public string? HostPage { get; set; }

    public RootComponentsCollection RootComponents { get; } = new();
}

public class RootComponent
{
    /// <summary>CSS selector of the host page element the component is rendered into.</summary>
    public string? Selector { get; set; }

    public Type? ComponentType { get; set; }
}

public class RootComponentsCollection : ObservableCollection<RootComponent>
{
}

/// <summary>
/// The app's service registrations, from which the web view serves its components.
/// </summary>
public sealed class BlazorWebViewServices(IServiceCollection services)
{
    public IServiceCollection Services { get; } = services;
}

public static class BlazorWebViewServiceCollectionExtensions
{
    public static IServiceCollection AddMauiBlazorWebView(this IServiceCollection services)
        => services.AddSingleton(new BlazorWebViewServices(services));
}
