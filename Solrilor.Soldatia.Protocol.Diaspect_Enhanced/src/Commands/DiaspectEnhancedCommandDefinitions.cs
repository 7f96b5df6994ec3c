/*
 * Delegate shapes a host supplies to save test, QC and device-info results per device id, read the
 * current zoned time, and load a device's Config.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;

public static class DiaspectEnhancedCommandDefinitions
{
    public delegate Task SaveTestCommand(int deviceId, TestResult result);
    public delegate Task SaveQCCommand(int deviceId, QCTestResult result);
    public delegate Task SaveDeviceInfo(int deviceId, DeviceInfo result);
    public delegate ZonedDateTime LoadCurrentDateTimeCommand();
    public delegate Task<Config> LoadConfigCommand(int deviceId);
}
