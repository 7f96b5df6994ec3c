/*
 * Binds the host's load and save callbacks to one device. The constructor takes a device id plus
 * one delegate per operation, and wraps each delegate in a SaveCommand or LoadCommand built with
 * that id. The protocol side then calls these command properties instead of the raw delegates.
 * Every property is get-only and set once here, so swapping a callback means building a new
 * instance.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Command;
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands;

public class Lis2A2Commands {
    // Commands
    public SaveCommand<DeviceStartInfo> SaveDeviceInfo { get; }
    public SaveCommand<ObservationCollection> SaveResults { get; }
    public SaveCommand<DeviceEventCollection> SaveEvents { get; }
    public LoadCommand<DeviceConfiguration> LoadDeviceConfiguration { get; }
    public LoadCommand<UpdateComments>? LoadCommentList { get; }
    public LoadCommand<UpdateOperators>? LoadOperatorList { get; }
    public LoadCommand<UpdatePatients>? LoadPatientList { get; }
    public LoadCommand<UpdateQCReagents>? LoadQcReagentList { get; }
    public LoadCommand<UpdateReagents>? LoadReagentList { get; }
    public Func<NodaTime.ZonedDateTime> LoadDateTime { get; }

    /// <summary>
    /// The three savers, the configuration loader and the clock are required. The five list loaders
    /// are optional parameters that default to null, so callers can leave them out.
    /// </summary>
    public Lis2A2Commands(int deviceId, Lis2A2CommandDefinitions.SaveDeviceInfo saveDeviceInfo,
                  Lis2A2CommandDefinitions.SaveResults saveResults, Lis2A2CommandDefinitions.SaveEvents saveEvents,
                  Lis2A2CommandDefinitions.LoadDeviceConfiguration loadDeviceConfiguration,
                  Lis2A2CommandDefinitions.LoadDateTime loadDateTime,
                  Lis2A2CommandDefinitions.LoadCommentList? loadCommentList = null,
                  Lis2A2CommandDefinitions.LoadOperatorList? loadOperatorList = null,
                  Lis2A2CommandDefinitions.LoadPatientList? loadPatientList = null,
                  Lis2A2CommandDefinitions.LoadQcReagentList? loadQcReagentList = null,
                  Lis2A2CommandDefinitions.LoadReagentList? loadReagentList = null) {
        // Each lambda passes on the id the command hands it rather than capturing deviceId itself.
        // The command is given deviceId separately, as its first argument.
        SaveDeviceInfo =
            new SaveCommand<DeviceStartInfo>(deviceId, (int devId, DeviceStartInfo deviceInfo) => saveDeviceInfo(devId, deviceInfo));
        SaveResults =
            new SaveCommand<ObservationCollection>(deviceId, (int devId, ObservationCollection results) => saveResults(devId, results));
        SaveEvents =
            new SaveCommand<DeviceEventCollection>(deviceId, (int devId, DeviceEventCollection events) => saveEvents(devId, events));
        LoadDeviceConfiguration =
            new LoadCommand<DeviceConfiguration>(deviceId, (int devId) => loadDeviceConfiguration(devId));
        // The clock is wrapped in a plain Func instead of a LoadCommand, because LoadDateTime
        // takes no device id.
        LoadDateTime = () => loadDateTime();
        // The delegate is read inside the lambda, so it is only invoked when the command runs, not
        // here during construction.
        LoadCommentList = new LoadCommand<UpdateComments>(deviceId, (int devId) => loadCommentList!(devId));
        LoadOperatorList = new LoadCommand<UpdateOperators>(deviceId, (int devId) => loadOperatorList!(devId));
        LoadPatientList = new LoadCommand<UpdatePatients>(deviceId, (int devId) => loadPatientList!(devId));
        LoadQcReagentList = new LoadCommand<UpdateQCReagents>(deviceId, (int devId) => loadQcReagentList!(devId));
        LoadReagentList = new LoadCommand<UpdateReagents>(deviceId, (int devId) => loadReagentList!(devId));
    }
}
