/*
 * Android application object that passes its native handle to MauiApplication and builds the app,
 * with its services and logging, through MauiProgram.CreateMauiApp.
 */
using Android.App;
using Android.Content;
using Android.Runtime;

namespace ELRETRA.DeviceConnector.Mobile;

[Application]
public class MainApplication : MauiApplication
{

    public MainApplication(IntPtr handle, JniHandleOwnership ownership)
        : base(handle, ownership)
    {
    }

    protected override Microsoft.Maui.Hosting.MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}
