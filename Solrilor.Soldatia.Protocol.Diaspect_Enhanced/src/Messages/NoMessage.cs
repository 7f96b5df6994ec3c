/*
 * A message type with no members, carrying no data.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class NoMessage : Message
{
}
