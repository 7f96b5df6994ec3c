/*
 * Names the operating system the process runs on, as a fixed label.
 */
namespace ELRETRA.DeviceConnector.Core
{
    public static class ConnectorPlatformIndentifier
    {
        /// <summary>
        /// Checks run in order and the first match wins; Linux, Windows, macOS, iOS and Android are
        /// the only labels recognized.
        /// </summary>
        static string GetCurrentIdentifier()
        {
            if (OperatingSystem.IsLinux())
            {
                return "Linux";
            }
            else if (OperatingSystem.IsWindows())
            {
                return "Windows";
            }
            else if (OperatingSystem.IsMacOS())
            {
                return "macOS";
            }
            else if (OperatingSystem.IsIOS())
            {
                return "iOS";
            }
            else if (OperatingSystem.IsAndroid())
            {
                return "Android";
            }
            return "Unknown";
        }
        /// <summary>
        /// Computed once when the type is first initialized, then reused for every read.
        /// </summary>
        public static string Current { get; } = GetCurrentIdentifier();
    }
}
