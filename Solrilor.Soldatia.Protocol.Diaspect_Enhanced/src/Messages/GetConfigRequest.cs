/*
 * Builds a 16-byte config query once, with byte 1 naming the config id to read, and reuses it for
 * every GetOutput call.
 */
using System;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class GetConfigRequest : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    internal GetConfigRequest(Constants.ConfigId id)
    {
        byte[] array = new byte[16];
        array[0] = 81;
        // The cast keeps only the low byte of the enum value.
        array[1] = (byte)id;
        array[15] = CountChecksum(array);
        _output = new ProtocolOutput(new ProtocolCommand(array));
    }

    public ProtocolOutput GetOutput() => _output;
}
