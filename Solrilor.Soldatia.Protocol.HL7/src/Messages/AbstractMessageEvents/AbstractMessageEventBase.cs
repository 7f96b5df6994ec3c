using Solrilor.Soldatia.Protocol.HL7.Commands.Models;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;

/// <summary>
/// Base for in-process event objects. They carry no real message header.
/// </summary>
public class AbstractMessageEventBase : HL7Message
{
    protected AbstractMessageEventBase() : base(MessageHeader.AbstractEmpty)
    {
    }
}
