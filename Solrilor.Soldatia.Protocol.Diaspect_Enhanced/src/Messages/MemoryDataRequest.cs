/*
 * Builds a 16-byte memory-read command once; with clearPointer set byte 1 is 1, otherwise it stays
 * 0.
 */
using System;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class MemoryDataRequest : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    public MemoryDataRequest(bool clearPointer = false)
    {
        byte[] array = new byte[16];
        array[0] = 33;
        if (clearPointer)
        {
            //First Data
            array[1] = 1;
        }

        // Runs after byte 1 is set, so it sees the final payload.
        array[15] = CountChecksum(array);
        _output = new ProtocolOutput(new ProtocolCommand(array));
    }

    public ProtocolOutput GetOutput() => _output;
}
