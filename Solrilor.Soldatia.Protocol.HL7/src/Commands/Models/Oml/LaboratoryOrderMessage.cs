/*
 * Command model for an OML laboratory order message. The order list is required and fixed at
 * construction, and the patient is init-only. The notes and device lists can be set at any time.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Command;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

public class LaboratoryOrderMessage : CommandModelBase
{
    public PatientOml? Patient { get; init; }

    public List<NotesAndComments>? NotesAndComments { get; set; }

    public List<OrderOml> Orders { get; }

    public List<DeviceOml>? Devices { get; set; }

    public LaboratoryOrderMessage(List<OrderOml> orders)
    {
        Orders = orders;
    }
}
