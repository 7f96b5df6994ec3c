/*
 * Pairs a device with its optional observation results for OML messages. The result list has a
 * public setter, so it can be replaced after construction.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

public class DeviceOml
{
    public Device Device { get; }

    public List<ObservationResult>? ObservationResult { get; set; }

    public DeviceOml(Device device)
    {
        Device = device;
    }
}
