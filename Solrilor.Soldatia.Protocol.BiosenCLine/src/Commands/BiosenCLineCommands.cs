using Solrilor.Soldatia.Core.ProtocolManagement.Command;
using Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models;
using static Solrilor.Soldatia.Protocol.BiosenCLine.Commands.BiosenCLineCommandDefinitions;

namespace Solrilor.Soldatia.Protocol.BiosenCLine.Commands;

/// <summary>
/// Binds one device's id to the host's callbacks. A switched-off capability arrives as null; the
/// command's Run then catches the failed call and does nothing (SaveDeviceInfo gives false).
/// </summary>
public class BiosenCLineCommands
{
    public BiosenCLineCommands(
        int deviceId,
        SaveResultCommand saveResult,
        SaveQCResultCommand saveQcResult,
        SaveDeviceInfoCommand saveDeviceInfo,
        LoadTimeZoneCommand loadTimeZone)
    {
        SaveResult = new SaveCommand<BiosenCLineResult>(deviceId,
            (devId, result) => saveResult(devId, result));
        SaveQCResult = new SaveCommand<BiosenCLineResult>(deviceId,
            (devId, result) => saveQcResult(devId, result));
        SaveDeviceInfo = new SaveWithResultCommand<BiosenCLineDeviceInfo, bool>(deviceId,
            (devId, info) => saveDeviceInfo(devId, info));
        LoadTimeZone = loadTimeZone;
    }

    public SaveCommand<BiosenCLineResult> SaveResult { get; }
    public SaveCommand<BiosenCLineResult> SaveQCResult { get; }
    public SaveWithResultCommand<BiosenCLineDeviceInfo, bool> SaveDeviceInfo { get; }
    public LoadTimeZoneCommand LoadTimeZone { get; }
}
