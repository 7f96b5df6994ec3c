/*
 * Reads the connector version once, at construction, from the first embedded resource whose name
 * contains "version.ver" in the assembly holding MauiProgram, decoding it as UTF-8 and trimming
 * surrounding whitespace.
 */
using ELRETRA.DeviceConnector.Core;

namespace ELRETRA.DeviceConnector.Mobile.Data.Connection;

public class ConnectorVersion : IConnectorVersion
{
    public ConnectorVersion()
    {
        var assembly = typeof(MauiProgram).Assembly;
        var resourcePath = assembly.GetManifestResourceNames()
            .FirstOrDefault(r => r.Contains("version.ver"));

        // A resource name that matches but yields no stream raises FileNotFoundException, so
        // construction fails instead of leaving Version unset.
        using var stream = assembly.GetManifestResourceStream(resourcePath!) ?? throw new FileNotFoundException("Version file not found");
        var data = new byte[stream.Length];
        stream.Read(data, 0, data.Length);
        Version = System.Text.Encoding.UTF8.GetString(data).Trim();
    }

    public string Version { get; }
}
