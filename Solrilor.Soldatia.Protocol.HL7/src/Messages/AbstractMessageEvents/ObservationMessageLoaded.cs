using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments.DataSegment;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;

/// <summary>
/// Announces a mapped observation message and a callback to run when results are sent.
/// </summary>
internal class ObservationMessageLoaded : AbstractMessageEventBase
{
    internal OulPatient Patient { get; }

    internal List<OulSpecimen> Specimens { get; }

    internal List<OulDevice> Devices { get; }

    internal HL7DscSegment ContinuationPointer { get; }

    public Func<Task> ResultsSentCallback { get; }


    public ObservationMessageLoaded(ObservationMessage message, Func<Task> resultsSentCallback)
    {
        // Every part of this object is copied from this one mapping.
        var oulMessage = ObservationMessageMapper.Instance.Map(message);
        Patient = oulMessage.Patient;
        Specimens = oulMessage.Specimens;
        Devices = oulMessage.Devices;
        ContinuationPointer = oulMessage.ContinuationPointer;
        ResultsSentCallback = resultsSentCallback;
    }
}
