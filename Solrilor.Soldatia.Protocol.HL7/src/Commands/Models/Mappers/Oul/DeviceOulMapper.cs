/*
 * Converts device data both ways between the OUL command model and the segment-wrapped form. One
 * Map unwraps the DEV segment and each HL7ObxSegment through Value, and the other wraps the device
 * and each result in new segment objects. A null observation list stays null in either direction,
 * and an empty list maps to an empty list.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oul;

internal class DeviceOulMapper : IMap<DeviceOul, OulDevice>,
    IMap<OulDevice, DeviceOul>
{
    /// <summary>
    /// Lazy defers building the one shared mapper until Instance is first read, and every later
    /// read returns that same object.
    /// </summary>
    private static readonly Lazy<DeviceOulMapper> _lazy =
        new(() => new DeviceOulMapper());

    public static DeviceOulMapper Instance => _lazy.Value;

    public DeviceOul Map(OulDevice target)
    {
        return new DeviceOul(target.Device.Value)
        {
            ObservationResultsForDevice = target.ObservationResultsForDevice?
                .Select((HL7ObxSegment r) => r.Value).ToList()
        };
    }

    public OulDevice Map(DeviceOul target)
    {
        return new(new HL7DevSegment(target.Device))
        {
            ObservationResultsForDevice = target.ObservationResultsForDevice?.ConvertAll((r) => new HL7ObxSegment(r))
        };
    }
}
