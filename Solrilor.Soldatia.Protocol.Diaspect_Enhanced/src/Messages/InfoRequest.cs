/*
 * Builds a 16-byte request with code 129 in byte 0, a caller-chosen ID in byte 1 and the checksum
 * in byte 15, wrapped once in a ProtocolOutput.
 */
using System;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

/// <summary>
/// Convert.ToByte throws OverflowException when the ID is outside 0 to 255.
/// </summary>
internal class InfoRequest : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    public InfoRequest(int configurationId)
    {
        byte[] array = new byte[16];
        array[0] = 129;
        // Checked conversion: 300 throws instead of wrapping to 44.
        array[1] = Convert.ToByte(configurationId);
        array[15] = CountChecksum(array);
        _output = new ProtocolOutput(new ProtocolCommand(array));
    }

    public ProtocolOutput GetOutput() => _output;
}
