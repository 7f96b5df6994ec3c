/*
 * Launcher activity that hosts the MAUI app. The listed configuration changes are handled in place
 * rather than by recreating the activity.
 */
using System.Threading.Channels;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Java.Lang;

namespace ELRETRA.DeviceConnector.Mobile;

[Activity(
    Theme = "@style/Maui.SplashTheme",
    MainLauncher = true,
    ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode |
                           ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
public class MainActivity : MauiAppCompatActivity
{
    protected override void OnCreate(Bundle? savedInstanceState)
    {
        // Runs before base.OnCreate, and Window is asserted non-null here.
        Window!.SetNavigationBarColor(Android.Graphics.Color.Orange);
        base.OnCreate(savedInstanceState);
    }
}
