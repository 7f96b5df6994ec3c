namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

/// <summary>
/// A message that does not come from the wire: an action the host pushes into the conversation
/// (lock, unlock, a list to send...). The Idle operation picks it up by its type.
/// </summary>
public abstract class EventAction : Poct1A2Message
{
}
