// Stand-in for Shiny.Hosting.Maui 3.x (not served here). Shiny hooks its services into the Android/iOS app lifecycle
// here; off-device there is no platform lifecycle to hook, so the builder goes on unchanged.
using Microsoft.Maui.Hosting;

namespace Shiny;

public static class MauiAppBuilderExtensions
{
    public static MauiAppBuilder UseShiny(this MauiAppBuilder builder) => builder;
}
