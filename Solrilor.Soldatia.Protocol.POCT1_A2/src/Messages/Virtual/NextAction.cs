namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

/// <summary>
/// The kick an operation gets when it is chosen: start or go on with its topic now.
/// </summary>
public sealed class NextAction : Poct1A2Message
{
}
