/*
 * Builds once a 16-byte request whose bytes 1 to 14 stay zero, so its checksum depends on byte 0
 * alone; GetOutput returns the same ProtocolOutput each time.
 */
using System;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

/// <summary>
/// Fixed 16-byte command with code 16 asking for the current result.
/// </summary>
internal class CurrentDataRequest : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    public CurrentDataRequest()
    {
        byte[] array = new byte[16];
        array[0] = (byte)Constants.RequestResponseId.CURDAT;
        // Written last, once byte 0 is set.
        array[15] = CountChecksum(array);
        _output = new ProtocolOutput(new ProtocolCommand(array));
    }

    public ProtocolOutput GetOutput() => _output;
}
