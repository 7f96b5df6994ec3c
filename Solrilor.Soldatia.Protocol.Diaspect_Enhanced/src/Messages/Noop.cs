/*
 * Builds, once, a 16-byte frame that is all zero except byte 15, which is set to 255 directly
 * rather than through CountChecksum.
 */
using System;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class Noop : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    public Noop()
    {
        byte[] array = new byte[16];
        array[15] = 255;
        _output = new ProtocolOutput(new ProtocolCommand(array));
    }

    public ProtocolOutput GetOutput() => _output;
}
