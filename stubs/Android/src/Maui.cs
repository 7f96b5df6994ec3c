// Stand-in for the Android-only part of Microsoft.Maui (MauiApplication, MauiAppCompatActivity and
// Platform.CurrentActivity), which the plain net10.0 MAUI package does not hold.
using Android.OS;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui
{
    /// <summary>
    /// Android creates the [Application] class once per process; OnCreate builds the MAUI app.
    /// </summary>
    public abstract class MauiApplication : Android.App.Application
    {
        protected MauiApplication(IntPtr handle, Android.Runtime.JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        public static MauiApplication Current { get; private set; } = null!;

        public IServiceProvider Services { get; protected set; } = null!;

        public IApplication Application { get; protected set; } = null!;

        protected abstract MauiApp CreateMauiApp();

        public override void OnCreate()
        {
            Current = this;
            Services = CreateMauiApp().Services;
            Application = Services.GetRequiredService<IApplication>();
            base.OnCreate();
        }
    }

    /// <summary>
    /// The activity asks the application for its window, which then shows its page.
    /// </summary>
    public class MauiAppCompatActivity : Android.App.Activity
    {
        /// <summary>The MAUI window this activity shows (Android keeps it in the activity's platform window).</summary>
        public IWindow? MauiWindow { get; private set; }

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var application = MauiApplication.Current;
            var window = application.Application.CreateWindow(new ActivationState(new MauiContext(application.Services)));
            window.Created();
            window.Activated();
            MauiWindow = window;
        }
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    public static class AndroidPlatformExtensions
    {
        extension(Platform)
        {
            /// <summary>The activity Android started last.</summary>
            public static Android.App.Activity? CurrentActivity => Android.App.Activity.Current;
        }
    }
}
