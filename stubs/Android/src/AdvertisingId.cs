// Stand-in for Google Play services' advertising id (Xamarin.GooglePlayServices.Ads.Identifier, not served): the id
// ANDROID_ADVERTISING_ID names, else one random id per phone, kept in a file so that it stays the same across starts.
namespace Google.Ads.Identifier;

public static class AdvertisingIdClient
{
    private static readonly Lazy<string> DeviceId = new(() =>
    {
        if (Environment.GetEnvironmentVariable("ANDROID_ADVERTISING_ID") is { Length: > 0 } given)
            return given;

        var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "telrozo-link-android-standin", "advertising-id");
        if (File.Exists(file))
            return File.ReadAllText(file).Trim();

        var id = Guid.NewGuid().ToString();
        Directory.CreateDirectory(Path.GetDirectoryName(file)!);
        File.WriteAllText(file, id);
        return id;
    });

    public static Info GetAdvertisingIdInfo(Android.Content.Context context) => new(DeviceId.Value);

    public sealed class Info(string id)
    {
        public string Id { get; } = id;
    }
}
