/*
 * Pairs a device with its optional observation results for OUL messages, and DeviceOulMapper
 * converts it to and from the segment-wrapped form.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;

public class DeviceOul
{
    public Device Device { get; }

    public List<ObservationResult>? ObservationResultsForDevice { get; init; }// OBX

    public DeviceOul(Device device)
    {
        Device = device;
    }
}
