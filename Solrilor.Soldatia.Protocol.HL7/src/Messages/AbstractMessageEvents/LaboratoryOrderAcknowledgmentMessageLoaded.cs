using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orl;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orl;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;

/// <summary>
/// Announces a mapped lab order acknowledgment and a callback to run when results are sent.
/// </summary>
internal class LaboratoryOrderAcknowledgmentMessageLoaded : AbstractMessageEventBase
{
    internal HL7MsaSegment MessageAcknowledgment { get; }

    internal List<HL7ErrSegment> Errors { get; }

    internal List<HL7NteSegment> NotesAndCommentsForHeader { get; }

    internal OrlResponse Response { get; }
    
    public Func<Task> ResultsSentCallback { get; }

    public LaboratoryOrderAcknowledgmentMessageLoaded(LaboratoryOrderAcknowledgmentMessage message, Func<Task> resultsSentCallback)
    {
        // The header parts are copied from the mapped message.
        var orlMessage = LaboratoryOrderAcknowledgmentMessageMapper.Instance.Map(message);
        MessageAcknowledgment = orlMessage.MessageAcknowledgment;
        Errors = orlMessage.Errors;
        NotesAndCommentsForHeader = orlMessage.NotesAndCommentsForHeader;
        Response = orlMessage.Response;
        ResultsSentCallback = resultsSentCallback;
    }
}
