// Stand-ins for the MAUI Essentials that plain net10.0 only declares (SecureStorage, DeviceInfo, DeviceDisplay,
// MainThread); installed by UseMauiCommunityToolkit. One process plays one phone.
using System.Collections.Concurrent;
using System.Text.Json;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;

namespace CommunityToolkit.Maui.Essentials;

/// <summary>
/// The phone's secure storage: values survive a restart, kept in a file of the user's local data folder.
/// </summary>
internal sealed class FileSecureStorage : ISecureStorage
{
    private readonly string _file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "telrozo-link-android-standin", "secure-storage.json");
    private readonly object _lock = new();

    public Task<string?> GetAsync(string key)
    {
        lock (_lock)
            return Task.FromResult(Read().GetValueOrDefault(key));
    }

    public Task SetAsync(string key, string value)
    {
        lock (_lock)
        {
            var values = Read();
            values[key] = value;
            Write(values);
        }
        return Task.CompletedTask;
    }

    public bool Remove(string key)
    {
        lock (_lock)
        {
            var values = Read();
            var removed = values.Remove(key);
            Write(values);
            return removed;
        }
    }

    public void RemoveAll()
    {
        lock (_lock)
            Write(new Dictionary<string, string>());
    }

    private Dictionary<string, string> Read() => File.Exists(_file)
        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_file)) ?? new()
        : new();

    private void Write(Dictionary<string, string> values)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(_file)!);
        File.WriteAllText(_file, JsonSerializer.Serialize(values));
    }
}

/// <summary>
/// The phone's identity: the device name the user gave the phone is ANDROID_DEVICE_NAME, else the machine's name.
/// </summary>
internal sealed class HostDeviceInfo : IDeviceInfo
{
    public string Model => "Android host stand-in";
    public string Manufacturer => "ELRETRA";
    public string Name => Environment.GetEnvironmentVariable("ANDROID_DEVICE_NAME") is { Length: > 0 } name ? name : Environment.MachineName;
    public string VersionString => Environment.OSVersion.VersionString;
    public Version Version => Environment.OSVersion.Version;
    public DevicePlatform Platform => DevicePlatform.Android;
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
}

internal sealed class HostDeviceDisplay : IDeviceDisplay
{
    public bool KeepScreenOn { get; set; }

    public DisplayInfo MainDisplayInfo { get; } = new(1080, 2340, 3, DisplayOrientation.Portrait, DisplayRotation.Rotation0);

    public event EventHandler<DisplayInfoChangedEventArgs>? MainDisplayInfoChanged
    {
        add { }
        remove { }
    }
}

/// <summary>
/// The phone's main (UI) thread: one thread that runs what is posted to it, in order.
/// </summary>
internal static class HostMainThread
{
    private static readonly BlockingCollection<Action> Queue = new();
    private static readonly Thread Thread = new(Run) { IsBackground = true, Name = "Main thread" };

    static HostMainThread() => Thread.Start();

    public static bool IsCurrent => Thread.CurrentThread == Thread;

    public static void Post(Action action) => Queue.Add(action);

    private static void Run()
    {
        foreach (var action in Queue.GetConsumingEnumerable())
            action();
    }
}
