/*
 * Accepts an info reply but reads nothing from it, so only its type carries meaning.
 */
using System;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class InfoResponse : Message
{
    public InfoResponse(in ReadOnlySpan<byte> data)
    {
    }
}
