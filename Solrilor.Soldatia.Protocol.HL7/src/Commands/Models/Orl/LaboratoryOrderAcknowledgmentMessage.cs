/*
 * Command model for an ORL laboratory order acknowledgment. The header and acknowledgment are
 * required, and the errors and header notes are optional init-only lists. The response group has a
 * public setter and stays null until it is assigned.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Command;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;

public class LaboratoryOrderAcknowledgmentMessage : CommandModelBase
{
    public MessageHeader Header { get; }

    public MessageAcknowledgment MessageAcknowledgment { get; }


    public List<Error>? Errors { get; init; }
        
    public List<NotesAndComments>? NotesAndCommentsForHeader { get; init; }

    public ResponseOrl? Response { get; set; }

    public LaboratoryOrderAcknowledgmentMessage(MessageHeader header, MessageAcknowledgment messageAcknowledgment)
    {
        Header = header;
        MessageAcknowledgment = messageAcknowledgment;
    }
}
