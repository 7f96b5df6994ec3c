/*
 * Stores the two seed bytes swapped, so a little-endian ToUInt16 in KeyRequest treats device byte
 * 1 as the high byte.
 */
using System;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class SeedResponse : Message
{
    public SeedResponse(in ReadOnlySpan<byte> data)
    {
        Seed = new byte[2];
        Seed[0] = data[2];
        Seed[1] = data[1];
    }

    public byte[] Seed { get; }
}
