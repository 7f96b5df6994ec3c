/*
 * Reads the device advertising ID once, when the class is first used, and keeps it; it is null if
 * no info comes back.
 */
using Android.Content;
using Google.Ads.Identifier;
using Microsoft.Maui.ApplicationModel;

namespace ELRETRA.DeviceConnector.Mobile.Platforms;

internal static class AdvertisingId
{
    public static string Current { get;} = AdvertisingIdClient.GetAdvertisingIdInfo(Platform.CurrentActivity)?.Id;
}
