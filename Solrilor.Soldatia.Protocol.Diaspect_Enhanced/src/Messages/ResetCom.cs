/*
 * Builds once a 16-byte request holding only the RSTCOM code and its checksum, and keeps it in a
 * read-only field so each GetOutput call returns the same object.
 */
using System;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class ResetCom : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    /// <summary>
    /// Fixed 16-byte command with code 192.
    /// </summary>
    public ResetCom()
    {
        byte[] array = new byte[16];
        array[0] = (byte)Constants.RequestResponseId.RSTCOM;
        array[15] = CountChecksum(array);
        _output = new ProtocolOutput(new ProtocolCommand(array));
    }

    public ProtocolOutput GetOutput() => _output;
}
