/*
 * Builds a LaboratoryOrderMessage command model from a parsed HL7OmlMessage, and only in that
 * direction. Orders, patient and devices are handed to the shared order, patient and device
 * singleton mappers, while NTE values are copied directly.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oml;

internal class LaboratoryOrderMessageMapper : IMap<LaboratoryOrderMessage, HL7OmlMessage>
{
    private static readonly Lazy<LaboratoryOrderMessageMapper> _lazy =
        new(() => new LaboratoryOrderMessageMapper());

    private static readonly PatientOmlMapper _patientMapper = PatientOmlMapper.Instance;
    private static readonly OrderOmlMapper _orderMapper = OrderOmlMapper.Instance;
    private static readonly DeviceOmlMapper _deviceMapper = DeviceOmlMapper.Instance;

    public static LaboratoryOrderMessageMapper Instance => _lazy.Value;

    public LaboratoryOrderMessage Map(HL7OmlMessage target)
    {
        var laboratoryOrderMessage =
            new LaboratoryOrderMessage(target.Orders.ConvertAll(o => _orderMapper.Map(o)))
            {
                Patient = _patientMapper.Map(target.Patient)
            };
        laboratoryOrderMessage.Devices = target.Devices?.Select(d => _deviceMapper.Map(d)).ToList();
        // NTE segments whose Value is null are dropped, so three segments with one null value give
        // a two-element list. A null NteSegments list leaves NotesAndComments null.
        laboratoryOrderMessage.NotesAndComments = target.NteSegments?.Where(nte => nte.Value != null)
            .Select(nte => nte.Value).ToList();
        return laboratoryOrderMessage;
    }
}
