/*
 * Builds this device's connector name from the device name and advertising id and caches it for
 * the whole process.
 */
using ELRETRA.DeviceConnector.Core;
using ELRETRA.DeviceConnector.Mobile.Platforms;

namespace ELRETRA.DeviceConnector.Mobile.Data.Connection;

public class MobileConnector : Connector
{
    /// <summary>
    /// Static, so every MobileConnector instance returns the first non-empty name, for example
    /// "Pixel-abc" for device "Pixel" and id "abc".
    /// </summary>
    private static string? _cachedGeneratedName = null;

    public override string GenerateName()
    {
        var advertisingId = AdvertisingId.Current;

        if (!string.IsNullOrEmpty(_cachedGeneratedName))
            return _cachedGeneratedName;

        _cachedGeneratedName = DeviceInfo.Current.Name + "-" + advertisingId;

        return _cachedGeneratedName;
    }
}
