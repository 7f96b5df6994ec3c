/*
 * Wraps the caller's storage delegates for one device in SaveCommand objects built with that
 * device's id, and keeps the zone loader as given. Error saving is optional: when no error
 * delegate is passed, the constructor returns early and SaveError stays null.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Command;
using Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;

namespace Solrilor.Soldatia.Protocol.MicroINR.Commands;

public class MicroInrCommands
{
    public MicroInrCommands(
        int deviceId,
        MicroInrCommandDefinitions.SavePatientResultCommand saveResultCommand,
        MicroInrCommandDefinitions.SaveDeviceInfoCommand saveDeviceInfoCommand,
        MicroInrCommandDefinitions.SaveQcResultCommand saveQcResultCommand,
        MicroInrCommandDefinitions.LoadCurrentZone loadCurrentZone,
        MicroInrCommandDefinitions.SaveErrorCommand? saveErrorCommand = null)
        {
            // Each lambda passes the id and value that SaveCommand supplies straight to the
            // matching delegate, unchanged.
            SavePatientResult = new SaveCommand<MicroInrPatientResult>(deviceId,
                (devId, result) => saveResultCommand(devId, result));

            SaveQCResult = new SaveCommand<MicroInrQCResult>(deviceId,
                (devId, qc) => saveQcResultCommand(devId, qc));

            SaveDeviceInfo = new SaveCommand<MicroInrDeviceInfo>(deviceId,
                (devId, deviceInfo) => saveDeviceInfoCommand(devId, deviceInfo));

            LoadCurrentZone = loadCurrentZone;

            // Returning here leaves SaveError null, so code that uses it must check for null
            // before calling it.
            if (saveErrorCommand is null) return;
            SaveError = new SaveCommand<MicroInrError>(deviceId,
                (devId, error) => saveErrorCommand(devId, error));
        }

    public SaveCommand<MicroInrPatientResult> SavePatientResult { get; }
    public SaveCommand<MicroInrQCResult> SaveQCResult { get; }
    public SaveCommand<MicroInrDeviceInfo> SaveDeviceInfo { get; }
    public SaveCommand<MicroInrError> SaveError { get; }
    public MicroInrCommandDefinitions.LoadCurrentZone LoadCurrentZone { get; }
}
