// Stand-in for CommunityToolkit.Maui (not served): UseMauiCommunityToolkit. Off the phone it also puts in place the
// Essentials that plain net10.0 MAUI only declares (they throw NotImplementedInReferenceAssemblyException): this
// assembly name is the one Microsoft.Maui.Essentials lets set them.
using CommunityToolkit.Maui.Essentials;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Storage;

namespace CommunityToolkit.Maui;

public static class AppBuilderExtensions
{
    public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder)
    {
        SecureStorage.SetDefault(new FileSecureStorage());
        DeviceInfo.SetCurrent(new HostDeviceInfo());
        DeviceDisplay.SetCurrent(new HostDeviceDisplay());
        MainThread.SetCustomImplementation(() => HostMainThread.IsCurrent, HostMainThread.Post);
        return builder;
    }
}
