/*
 * Holds one frame's bytes as a sequence; storing it copies no bytes.
 */
using System.Buffers;

namespace Solrilor.Soldatia.Core.DeviceComponents;

public readonly struct Frame
{
    public readonly ReadOnlySequence<byte> Bytes;

    public Frame(ReadOnlySequence<byte> bytes)
    {
        Bytes = bytes;
    }
}
