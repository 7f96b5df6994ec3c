namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// MSG: message code, trigger event and structure, as the Constants enums.
/// </summary>
public class MessageType
{
    public Constants.MessageType MessageCode { get; }
    public Constants.EventType TriggerEvent { get; }
    public Constants.MessageStructure MessageStructure { get; }

    public MessageType(Constants.MessageType messageCode, Constants.EventType triggerEvent, Constants.MessageStructure messageStructure)
        => (MessageCode, TriggerEvent, MessageStructure) = (messageCode, triggerEvent, messageStructure);
}
