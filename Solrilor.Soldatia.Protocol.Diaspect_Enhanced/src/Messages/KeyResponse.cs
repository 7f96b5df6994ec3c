/*
 * Reads the level byte of a key reply as an int from 0 to 255.
 */
using System;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class KeyResponse : Message
{
    public KeyResponse(in ReadOnlySpan<byte> data)
    {
        Level = Convert.ToInt32(data[1]);
    }

    public int Level { get; }
}
