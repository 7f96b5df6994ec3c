/*
 * Adapts the host delegates into core command objects bound to one device id. Each save or load
 * command is built with the constructor's deviceId, so callers of SaveTest, SaveQC, SaveDeviceInfo
 * and LoadConfig don't pass it again. LoadCurrentDateTime takes no id and is stored unchanged.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;
using Solrilor.Soldatia.Core.ProtocolManagement.Command;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;

public class DiaspectEnhancedCommands
{
    public SaveCommand<TestResult> SaveTest { get; }
    public SaveCommand<QCTestResult> SaveQC { get; }
    public SaveCommand<DeviceInfo> SaveDeviceInfo { get; }
    public DiaspectEnhancedCommandDefinitions.LoadCurrentDateTimeCommand LoadCurrentDateTime { get; }
    public LoadCommand<Config> LoadConfig { get; }

    public DiaspectEnhancedCommands(
        int deviceId,
        DiaspectEnhancedCommandDefinitions.SaveTestCommand saveTest,
        DiaspectEnhancedCommandDefinitions.SaveQCCommand saveQC,
        DiaspectEnhancedCommandDefinitions.SaveDeviceInfo saveDeviceInfo,
        DiaspectEnhancedCommandDefinitions.LoadCurrentDateTimeCommand loadDate,
        DiaspectEnhancedCommandDefinitions.LoadConfigCommand loadConfig)
    {
        // Each lambda only forwards its arguments, adapting a definitions delegate to the callback
        // parameter of the core SaveCommand or LoadCommand.
        SaveTest = new SaveCommand<TestResult>(deviceId, (devId, result) => saveTest(devId, result));
        SaveQC = new SaveCommand<QCTestResult>(deviceId, (devId, result) => saveQC(devId, result));
        SaveDeviceInfo = new SaveCommand<DeviceInfo>(deviceId, (devId, result) => saveDeviceInfo(devId, result));
        LoadCurrentDateTime = loadDate;
        LoadConfig = new LoadCommand<Config>(deviceId, (devId) => loadConfig(devId));
    }
}
