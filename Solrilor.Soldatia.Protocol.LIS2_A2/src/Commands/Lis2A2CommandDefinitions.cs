/*
 * Declares the callback shapes the host supplies to the LIS2-A2 protocol: asynchronous loaders
 * that return update models for a device id, asynchronous savers that take a device id plus a
 * payload, and one synchronous clock.
 */
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands;

public static class Lis2A2CommandDefinitions {
    public delegate Task<UpdateComments> LoadCommentList(int deviceId);
    /// <summary>
    /// This is the only synchronous definition and the only one without a device id, so the current
    /// time is not tied to a device.
    /// </summary>
    public delegate NodaTime.ZonedDateTime LoadDateTime();
    public delegate Task<DeviceConfiguration> LoadDeviceConfiguration(int deviceId);
    public delegate Task<UpdateOperators> LoadOperatorList(int deviceId);
    public delegate Task<UpdatePatients> LoadPatientList(int deviceId);
    public delegate Task<UpdateQCReagents> LoadQcReagentList(int deviceId);
    public delegate Task<UpdateReagents> LoadReagentList(int deviceId);
    public delegate Task SaveDeviceInfo(int deviceId, DeviceStartInfo deviceInfo);
    public delegate Task SaveEvents(int deviceId, DeviceEventCollection events);
    public delegate Task SaveResults(int deviceId, ObservationCollection results);
}
