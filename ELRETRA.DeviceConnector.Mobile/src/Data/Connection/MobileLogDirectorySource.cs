/*
 * Gives the log directory as a "Logs" folder under the platform's documents path, computed once
 * per instance.
 */
using ELRETRA.DeviceConnector.Core.Logs;

namespace ELRETRA.DeviceConnector.Mobile.Data.Connection;

public class MobileLogDirectorySource : ILogDirectorySource
{
    private readonly string _logDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
        "Logs");
    
    public string GetLogDirectory() => _logDir;
}
