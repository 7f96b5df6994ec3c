/*
 * Converts between the DeviceOml command model and the OmlDevice message group in both directions.
 * On the way in it unwraps each segment's Value, and on the way out it wraps each value in a new
 * HL7DevSegment or HL7ObxSegment, using one shared instance exposed through Instance.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oml;

internal class DeviceOmlMapper : IMap<DeviceOml, OmlDevice>,
    IMap<OmlDevice, DeviceOml>
{
    private static readonly Lazy<DeviceOmlMapper> _lazy = new(() => new DeviceOmlMapper());

    public static DeviceOmlMapper Instance => _lazy.Value;

    public DeviceOml Map(OmlDevice target)
    {
        // There is no null check here, so target and target.Device must be non-null. A null
        // ObservationsResult list stays null rather than becoming empty.
        var top = new DeviceOml(target.Device.Value);
        top.ObservationResult = target.ObservationsResult?.Select(o => o.Value).ToList();
        return top;
    }

    public OmlDevice Map(DeviceOml target) =>
        new OmlDevice(new HL7DevSegment(target.Device))
        {
            ObservationsResult = target.ObservationResult?.ConvertAll(o => new HL7ObxSegment(o))
        };
}
