using Solrilor.Soldatia.Core.ProtocolManagement.Command;
using Solrilor.Soldatia.Protocol.HL7.Segments.Common;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

/// <summary>
/// Laboratory order message. Only the order list is required; patient, notes and devices may be
/// null.
/// </summary>
public class LaboratoryOrderMessage : CommandModelBase
{
    public PatientOml? Patient { get; init; }

    public List<NotesAndComments>? NotesAndComments { get; init; }

    public List<OrderOml> Orders { get; }

    public List<DeviceOml>? Devices { get; init; }

    public LaboratoryOrderMessage(List<OrderOml> orders)
    {
        Orders = orders;
    }
}
