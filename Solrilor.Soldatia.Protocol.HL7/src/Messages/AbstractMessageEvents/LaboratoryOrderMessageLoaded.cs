using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;

/// <summary>
/// Announces a lab order message mapped into patient, notes, orders and devices.
/// </summary>
public class LaboratoryOrderMessageLoaded : AbstractMessageEventBase
{
    internal OmlPatient Patient { get; }

    internal List<HL7NteSegment> NteSegments { get; }

    internal List<OmlOrder> Orders { get; }

    internal List<OmlDevice>? Devices { get; }

    public Func<Task> ResultsSentCallback { get; }


    public LaboratoryOrderMessageLoaded(LaboratoryOrderMessage message, Func<Task> resultSentCallback)
    {
        Patient = PatientOmlMapper.Instance.Map(message.Patient);
        // Null when the message has no notes, even though the property is not declared nullable.
        NteSegments = message.NotesAndComments?.ConvertAll(x => new HL7NteSegment(x));
        // Orders are mapped without a null check, so the message must carry a list of orders.
        Orders = message.Orders.ConvertAll(OrderOmlMapper.Instance.Map);
        Devices = message.Devices?.ConvertAll(DeviceOmlMapper.Instance.Map);
        ResultsSentCallback = resultSentCallback;
    }
}
