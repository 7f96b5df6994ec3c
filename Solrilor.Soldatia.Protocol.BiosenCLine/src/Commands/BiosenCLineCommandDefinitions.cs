using Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.BiosenCLine.Commands;

/// <summary>
/// Host callbacks for a Biosen C-Line device; each receives the device id first.
/// </summary>
public static class BiosenCLineCommandDefinitions
{
    public delegate Task SaveResultCommand(int deviceId, BiosenCLineResult result);
    public delegate Task SaveQCResultCommand(int deviceId, BiosenCLineResult result);

    /// <summary>
    /// Returns whether the device identity was registered.
    /// </summary>
    public delegate Task<bool> SaveDeviceInfoCommand(int deviceId, BiosenCLineDeviceInfo deviceInfo);

    /// <summary>
    /// Zone in which the device's result times are read.
    /// </summary>
    public delegate DateTimeZone LoadTimeZoneCommand();
}
