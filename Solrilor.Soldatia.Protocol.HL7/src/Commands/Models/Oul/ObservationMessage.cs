/*
 * Command model for an OUL observation message. The header and specimen list are required at
 * construction, and the patient and devices are init-only. The continuation pointer has a public
 * setter, so it may be set later.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Command;
using Solrilor.Soldatia.Protocol.HL7.Segments.Query;
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;

public class ObservationMessage : CommandModelBase
{
    public MessageHeader Header { get;}

    public PatientOul? Patient { get; init; }

    public List<SpecimenOul> Specimens { get; }

    public List<DeviceOul>? Devices { get; init; }

    public ContinuationPointer? ContinuationPointer { get; set; }

    public ObservationMessage(MessageHeader header, List<SpecimenOul> specimens)
    {
        Header = header;
        Specimens = specimens;
    }
}
