/*
 * Delegate signatures for storing MicroINR patient results, QC results, device info and errors
 * under an integer device id, plus one for fetching the current time zone.
 */
using Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.MicroINR.Commands;

public static class MicroInrCommandDefinitions
{
    public delegate Task SavePatientResultCommand(int deviceId, MicroInrPatientResult result);
    public delegate Task SaveDeviceInfoCommand(int deviceId, MicroInrDeviceInfo result);
    public delegate Task SaveQcResultCommand(int deviceId, MicroInrQCResult result);
    public delegate Task SaveErrorCommand(int deviceId, MicroInrError result);

    public delegate DateTimeZone LoadCurrentZone();
}
