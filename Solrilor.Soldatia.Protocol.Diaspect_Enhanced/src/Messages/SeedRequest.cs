/*
 * Builds a 16-byte request for the seed that KeyRequest later answers; byte 0 is the GETSEED id
 * and bytes 1 to 14 stay zero.
 */
using System;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class SeedRequest : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    public SeedRequest()
    {
        byte[] array = new byte[16];
        array[0] = (byte)Constants.RequestResponseId.GETSEED;
        array[15] = CountChecksum(array);
        _output = new ProtocolOutput(new ProtocolCommand(array));
    }

    public ProtocolOutput GetOutput() => _output;
}
