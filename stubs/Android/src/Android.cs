// Stand-in for the Android platform types ELRETRA.DeviceConnector.Mobile uses (Mono.Android): application and activity, the system Bluetooth
// service, and the attributes and enums Android reads from the manifest. One process plays one phone.
using Android.Bluetooth;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string BluetoothService = "bluetooth";

        private static readonly BluetoothManager Bluetooth = new();

        /// <summary>
        /// The phone's system services; only Bluetooth is known here, any other name gives null as on a device
        /// without that service.
        /// </summary>
        public virtual Java.Lang.Object? GetSystemService(string name) => name == BluetoothService ? Bluetooth : null;
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
        Density = 0x1000
    }
}

namespace Android.App
{
    using Android.OS;

    /// <summary>
    /// The process's application object; <see cref="Context"/> is the one created last (one per process).
    /// </summary>
    public class Application : Android.Content.Context
    {
        private static Application? _current;

        protected Application(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
            _current = this;
        }

        private Application()
        {
        }

        public static Android.Content.Context Context => _current ??= new Application();

        public virtual void OnCreate()
        {
        }
    }

    public class Activity : Android.Content.Context
    {
        public Android.Views.Window? Window { get; } = new();

        /// <summary>The activity created last, as Android's lifecycle callbacks report it to MAUI.</summary>
        internal static Activity? Current { get; private set; }

        protected virtual void OnCreate(Bundle? savedInstanceState)
        {
        }

        /// <summary>What Android does to start an activity: it becomes the current one and runs OnCreate.</summary>
        public void PerformCreate(Bundle? savedInstanceState)
        {
            Current = this;
            OnCreate(savedInstanceState);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string? Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }
}

namespace Android.Graphics
{
    public readonly record struct Color(byte R, byte G, byte B, byte A = 255)
    {
        public static Color Orange { get; } = new(255, 165, 0);
    }
}

namespace Android.Views
{
    public sealed class Window : Java.Lang.Object
    {
        /// <summary>Off the phone there is no navigation bar to colour.</summary>
        public void SetNavigationBarColor(Android.Graphics.Color color)
        {
        }
    }
}

namespace Android.Bluetooth
{
    public sealed class BluetoothManager : Java.Lang.Object
    {
        public BluetoothAdapter? Adapter { get; } = new();
    }

    /// <summary>
    /// The phone's Bluetooth radio, switched on until the user (here the host) switches it off.
    /// </summary>
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public bool IsEnabled { get; set; } = true;
    }
}
