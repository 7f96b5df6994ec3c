/*
 * Page that, each time it appears, turns on iOS safe-area insets so content avoids notches and
 * system bars, and keeps the device screen from turning off.
 */
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Microsoft.Maui.Devices;
using Page = Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page;

namespace ELRETRA.DeviceConnector.Mobile;

public partial class MainPage : ContentPage
{
    public MainPage()
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        On<Microsoft.Maui.Controls.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        // The screen setting is queued onto the main thread rather than applied inline.
        MainThread.BeginInvokeOnMainThread(() => DeviceDisplay.Current.KeepScreenOn = true);
    }
}
