/*
 * Builds once a 16-byte command with only byte 0 (the code) and byte 15 (the checksum) set;
 * GetOutput returns that same ProtocolOutput each call.
 */
using System;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

/// <summary>
/// Fixed 16-byte command with code 48; byte 15 carries the checksum.
/// </summary>
internal class ClearMemory : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    public ClearMemory()
    {
        byte[] array = new byte[16];
        array[0] = (byte)Constants.RequestResponseId.CLRDAT;
        // Set last, after byte 0, because CountChecksum reads the filled array.
        array[15] = CountChecksum(array);
        _output = new ProtocolOutput(new ProtocolCommand(array));
    }

    public ProtocolOutput GetOutput() => _output;
}
